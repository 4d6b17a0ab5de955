// Stands in for the app's REST services and sign-in service, which cannot be reached from here:
// the answer of each operation, computed from the request (read and written with the library's own
// models) and the gateway's state. A request that lacks what an operation needs gets ResultSuccess
// false and a Validation entry saying what is missing.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using FastPass.Models;
using FastPass.Utilities;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace FastPass.Gateway
{
    public class Operations
    {
        private readonly GatewayState state;
        private readonly GatewayUser user;
        private readonly string token;

        private Operations(GatewayState state, GatewayUser user, string token)
        {
            this.state = state;
            this.user = user;
            this.token = token;
        }

        /// <summary>
        /// The reply to operation (the last segment of the path), or null for an unknown one.
        /// </summary>
        public static object Answer(GatewayState state, GatewayUser user, string token, string operation, string body)
        {
            var op = new Operations(state, user, token);
            lock (state)
            {
                switch (operation)
                {
                    case "GetConfigValueList": return op.GetConfigValueList(Read<ConfigSettingsRequest>(body));
                    case "GetMessages": return op.GetMessages(Read<NotificationRequest>(body));
                    case "GetDealStatus": return op.GetDealStatus(Read<DashboardRequest>(body));
                    case "GetIndicativePricingPartner": return op.GetIndicativePricingPartner(Read<Pricing>(body));
                    case "GenerateViewDocument": return op.GenerateViewDocument(Read<CreatePDFRequest>(body));
                    case "SearchPartnerList": return op.SearchPartnerList(Read<PartnerSearchRequest>(body));
                    case "GetCustomerList": return op.GetCustomerList(Read<CustomerSearchRequest>(body));
                    case "GetStateList": return op.GetStateList(Read<GetStateListRequest>(body));
                    case "AddressValidation": return op.AddressValidation(Read<AddressValidationRequest>(body));
                    case "CreateCreditRequestPP": return op.CreateCreditRequestPP(Read<CustomerOverviewSubmitRequest>(body));
                    case "GetCreditRequestStatus": return op.GetCreditRequestStatus(Read<GetCreditRequestStatusRequestType>(body));
                    case "FileUploadRequest": return op.FileUploadRequest(Read<AddDocumentsRequest>(body));
                    case "GetProductList": return op.GetProductList(Read<FirmQuoteProductRequest>(body));
                    case "GetFirmQuote": return op.GetFirmQuote(Read<FirmQuoteProductPricingRequest>(body));
                    case "GetSavedFirmQuote": return op.GetSavedFirmQuote(Read<FirmQuotePricingRequest>(body));
                    case "DeleteSavedFirmQuote": return op.DeleteSavedFirmQuote(Read<DeleteSavedFirmQuoteRequest>(body));
                    case "GetCustomerContacts": return op.GetCustomerContacts(Read<FirmQuoteGetCustomerContactsRequest>(body));
                    case "AcceptQuote": return op.AcceptQuote(Read<EsignatureRequest>(body));
                    case "ViewBLADocument": return op.ViewBLADocument(Read<ViewBLADocumentRequest>(body));
                    case "GetDetailedPricing": return op.GetDetailedPricing(Read<DetailQuotePricingRequest>(body));
                    case "GetIndicativeQuoteList": return op.GetIndicativeQuoteList(Read<SavingQuotesRequest>(body));
                    case "SendEmail": return op.SendEmail(Read<ContactUsRequest>(body));
                    default: return null;
                }
            }
        }

        #region Configuration, messages, dashboard

        private ConfigSettingsResponse GetConfigValueList(ConfigSettingsRequest r)
        {
            var reply = new ConfigSettingsResponse { TransactionDetail = Detail(r?.TransactionDetail) };
            string nodes = r?.GetConfigValueListRequestDetail?.ConfigurationNodeList;
            ConfigurationDataset template;
            if (user.UserProfile == null || !state.Configurations.TryGetValue(user.Configuration ?? "", out template))
            {
                return Fail(reply, "CONFIG_NO_ACCESS", "User " + user.UserName + " has no access to the partner portal.");
            }
            if (string.IsNullOrWhiteSpace(nodes))
            {
                return Fail(reply, "CONFIG_NODES", "ConfigurationNodeList is required.");
            }
            var wanted = new HashSet<string>(nodes.Split(',').Select(n => n.Trim()), StringComparer.OrdinalIgnoreCase);
            var copy = Clone(template);
            var profile = Clone(user.UserProfile);
            string language = r.TransactionDetail?.LanguageCode ?? profile.UserCntctPrfrdLangCd ?? "en";
            var rows = copy.LocalizationConfiglist ?? new List<Localization>();
            var ownLanguage = rows.Where(l => string.Equals(l.LabelLanguageCode, language, StringComparison.OrdinalIgnoreCase)).ToList();
            reply.ConfigurationDataset = new ConfigurationDataset
            {
                UserProfile = wanted.Contains("UserProfile") ? profile : null,
                Pricing = wanted.Contains("Pricing") ? copy.Pricing : null,
                Adobe = wanted.Contains("Adobe") ? copy.Adobe : null,
                Credit = wanted.Contains("Credit") ? copy.Credit : null,
                UserPreferences = wanted.Contains("UserPreferences") ? copy.UserPreferences : null,
                LocalizationConfiglist = wanted.Contains("Localization") ? (ownLanguage.Count > 0 ? ownLanguage : rows.Where(l => l.LabelLanguageCode == "en").ToList()) : null,
                ConfigRefreshFrequency = wanted.Contains("ConfigRefreshFrequency") ? copy.ConfigRefreshFrequency : null,
            };
            reply.TransactionDetail.PartnerSupplierId = profile.PhxSupplierId;
            reply.TransactionDetail.PartnerSupplierName = profile.PhxSupplierName;
            reply.TransactionDetail.ClientAuthenticationKey = token;
            reply.TransactionDetail.LanguageCode = language;
            reply.TransactionResult = Ok();
            return reply;
        }

        private NotificationResponse GetMessages(NotificationRequest r)
        {
            var reply = new NotificationResponse { TransactionDetail = Detail(r?.TransactionDetail) };
            if (r?.RetrieveMessages?.SourceEntryPerson == null)
            {
                return Fail(reply, "MSG_PERSON", "RetrieveMessages.SourceEntryPerson is required.");
            }
            DateTime now = DateTime.Now;
            reply.GetMessagesResponseDetails.GeoCode = user.UserProfile?.GeoCode;
            reply.GetMessagesResponseDetails.CountryCode = user.UserProfile?.UserCountryCode;
            reply.GetMessagesResponseDetails.MessageDetails = state.Notices.Where(n => n.Start <= now && now <= n.End).Select(n => new MessageDetail
            {
                LabelID = n.LabelID,
                MessageType = n.MessageType,
                MessageText = n.MessageText,
                MessageStartDate = ServerDate(n.Start),
                MessageEndDate = ServerDate(n.End),
            }).ToList();
            reply.TransactionResult = Ok();
            return reply;
        }

        /// <summary>
        /// The user's deals updated between ToDate and FromDate ("MM/dd/yyyy hh:mm:ss tt", UTC),
        /// newest first.
        /// </summary>
        private DashboardResponse GetDealStatus(DashboardRequest r)
        {
            var reply = new DashboardResponse { TransactionDetail = Detail(r?.TransactionDetail), GetDealStatusList = new List<GetDealStatusList>() };
            DateTime from, to;
            if (!ParseUtc(r?.FromDate, out from) || !ParseUtc(r?.ToDate, out to))
            {
                return Fail(reply, "DEAL_DATES", "FromDate and ToDate are required as MM/dd/yyyy hh:mm:ss tt.");
            }
            // The dates carry whole seconds, so the later one covers the rest of its second.
            DateTime first = from < to ? from : to, last = (from < to ? to : from).AddSeconds(1);
            long onlyApp = ToLong(r.CreditApplicationInfo?.CreditApplicationId);
            reply.GetDealStatusList = state.DealsOf(user.UserName)
                .Where(d => d.Updated >= first && d.Updated <= last && (onlyApp == 0 || d.ApplicationRef == onlyApp))
                .OrderByDescending(d => d.Updated)
                .Select(d => new GetDealStatusList
                {
                    ApplicationRef = d.ApplicationRef,
                    PartnerName = d.PartnerName,
                    PartnerId = d.PartnerId,
                    DistiOrCallCentreName = "",
                    DistiOrCallCentreID = "",
                    CreatedBy = FullName(),
                    CreatedByEmail = user.UserName,
                    CustomerName = d.CustomerName,
                    Status = d.Status,
                    StatusUpdateTimestamp = d.Updated.ToLocalTime().ToString(HPUtilMethods.ServerDateFormat, CultureInfo.InvariantCulture),
                    NextAction = NextAction(d.Status),
                    RequestedDealAmount = d.RequestedDealAmount,
                    Currency = d.Currency,
                    WebServiceID = d.RequestId,
                }).ToList();
            reply.TransactionResult = Ok();
            return reply;
        }

        #endregion

        #region Quotes: quick, detail, firm, saved, PDF

        private QuickQuoteResponse GetIndicativePricingPartner(Pricing r)
        {
            var reply = new QuickQuoteResponse { TransactionDetail = Detail(r?.TransactionDetail), GetIndicativePricingPartnerResponseDetail = new GetIndicativePricingPartnerResponseDetail() };
            var p = r?.GetIndicativePricingPartnerRequestDetail?.PricingRequest;
            if (p == null)
            {
                return Fail(reply, "QQ_REQUEST", "PricingRequest is required.");
            }
            // The app sends its services amount as both SoftwareAmount and ServiceAndOtherAmount:
            // software is part of services and other, so it is counted once.
            decimal services = Math.Max(p.SoftwareAmount, p.ServiceAndOtherAmount);
            decimal total = p.HardwareAmount + p.PrinterAmount + services;
            var combos = new List<Combo>();
            string problem = total <= 0 ? "The amounts must add up to more than zero." : Combos(p.LeaseTerm, p.LeaseType, p.PaymentFrequency, combos);
            if (problem != null)
            {
                return Fail(reply, "QQ_INPUT", problem);
            }
            var quote = NewQuote("QQ", p.SavePricingRequest, p.CustomerName, p.PricingRequestDescription, p.CountryCode, p.CurrencyCode, total);
            quote.HardwareAmount = p.HardwareAmount;
            quote.PrinterAmount = p.PrinterAmount;
            quote.SoftwareAmount = services;
            SetMargins(quote, p.FairMarketValueMargin, p.FinanceMargin, p.SubscriptionMargin);
            foreach (var c in combos)
            {
                quote.Options.Add(new LeasePaymentOptions
                {
                    LeaseTerm = c.TermText,
                    LeaseType = c.Type.Code,
                    PaymentFrequency = c.Frequency.Code,
                    Amount = Payment(total, c),
                    AmountIncUplift = Payment(Uplift(total, quote, c.Type), c),
                });
            }
            reply.GetIndicativePricingPartnerResponseDetail.PricingRequestId = quote.Id;
            reply.GetIndicativePricingPartnerResponseDetail.LeasePaymentOptions = quote.Options;
            reply.TransactionResult = Ok();
            return reply;
        }

        private DetailQuotePricingResponse GetDetailedPricing(DetailQuotePricingRequest r)
        {
            var reply = new DetailQuotePricingResponse { TransactionDetail = Detail(r?.TransactionDetail), GetDetailedPricingResponseDetail = new GetDetailedPricingResponseDetail_DQ { LeasePaymentOptions = new List<LeasePaymentOption_DQ>() } };
            var p = r?.GetDetailedPricingRequestDetail?.PricingRequest;
            if (p == null || p.ProductCategoryList == null || p.ProductCategoryList.Count == 0)
            {
                return Fail(reply, "DQ_PRODUCTS", "PricingRequest.ProductCategoryList is required.");
            }
            decimal total = p.ProductCategoryList.Sum(x => x.UnitPrice * x.Quantity);
            var combos = new List<Combo>();
            // Each term's options come in lease type code order (FINANCE before FMV), whatever the
            // request's order: the saved quotes list shows both types as "Finance, FMV".
            string types = string.Join(",", Split(p.LeaseType).OrderBy(x => x, StringComparer.Ordinal));
            string problem = total <= 0 ? "The products must add up to more than zero." : Combos(p.LeaseTerm, types, p.PaymentFrequency, combos);
            if (problem != null)
            {
                return Fail(reply, "DQ_INPUT", problem);
            }
            var quote = NewQuote("DQQ", p.SavePricingRequest, p.CustomerName, p.PricingRequestDescription, p.CountryCode, p.CurrencyCode, total);
            quote.Products = p.ProductCategoryList;
            SetMargins(quote, p.FairMarketValueMargin, p.FinanceMargin, p.SubscriptionMargin);
            foreach (var c in combos)
            {
                decimal amount = Payment(Uplift(total, quote, c.Type), c);
                quote.Options.Add(new LeasePaymentOptions { LeaseTerm = c.TermText, LeaseType = c.Type.Code, PaymentFrequency = c.Frequency.Code, Amount = amount, AmountIncUplift = amount });
                reply.GetDetailedPricingResponseDetail.LeasePaymentOptions.Add(new LeasePaymentOption_DQ { LeaseTerm = c.TermText, LeaseType = c.Type.Code, PaymentFrequency = c.Frequency.Code, Amount = amount });
            }
            reply.GetDetailedPricingResponseDetail.PricingRequestId = quote.Id;
            reply.TransactionResult = Ok();
            return reply;
        }

        /// <summary>
        /// One firm quote (with its own QuoteNumber) per term x type x frequency, priced from the
        /// equipment total, which must stay within the deal's approved amount.
        /// </summary>
        private FirmQuoteProductPricingResponse GetFirmQuote(FirmQuoteProductPricingRequest r)
        {
            var reply = new FirmQuoteProductPricingResponse { TransactionDetail = Detail(r?.TransactionDetail), AlternateDocumentList = new List<AlternateDocumentList>(), GetDetailedPricingResponseDetail = new GetDetailedPricingResponseDetail { LeasePaymentOptions = new List<LeasePaymentOption>() } };
            var d = r?.GetDetailedPricingRequestDetail;
            var p = d?.PricingRequest;
            Deal deal = d == null ? null : DealOf(d.CreditApplicationID);
            if (deal == null)
            {
                return Fail(reply, "FQ_APPLICATION", "No credit application " + d?.CreditApplicationID + " for this user.");
            }
            if (deal.ApprovedAmount <= 0)
            {
                return Fail(reply, "FQ_NOT_APPROVED", "Credit application " + deal.ApplicationRef + " is not approved (" + deal.Status + ").");
            }
            if (p?.Equipment == null || p.Equipment.Count == 0)
            {
                return Fail(reply, "FQ_EQUIPMENT", "PricingRequest.Equipment is required.");
            }
            decimal total = p.Equipment.Sum(x => x.UnitPrice * x.Quantity);
            var combos = new List<Combo>();
            string problem = total <= 0 ? "The equipment must add up to more than zero."
                : total > deal.ApprovedAmount ? "The equipment total " + Money(total) + " is above the approved amount " + Money(deal.ApprovedAmount) + "."
                : Combos(p.LeaseTerm, p.LeaseType, p.PaymentFrequency, combos);
            if (problem != null)
            {
                return Fail(reply, "FQ_INPUT", problem);
            }
            foreach (var c in combos)
            {
                var quote = NewQuote("FQ", true, deal.CustomerName, p.Comments, user.UserProfile?.UserCountryCode, deal.Currency, total);
                quote.ApplicationRef = deal.ApplicationRef;
                SetMargins(quote, p.FairMarketValueMargin, p.FinanceMargin, p.SubscriptionMargin);
                quote.Firm = new LeasePaymentOption
                {
                    CreditApplicationNumber = deal.ApplicationRef,
                    QuoteNumber = quote.Id,
                    Program = p.ProgramType,
                    Type = c.Type.Code,
                    LeaseTerm = c.TermText,
                    PaymentTerm = c.Frequency.Code,
                    PaymentAmount = Payment(Uplift(total, quote, c.Type), c),
                    MarginUpliftPercentage = Margin(quote, c.Type),
                    ReadyForCDSAcceptance = deal.Conditions == null || string.IsNullOrEmpty(deal.Conditions.OtherCondition) ? state.ReadyForAcceptance : state.NotReadyForAcceptance,
                    EquipmentList = p.Equipment,
                };
                reply.GetDetailedPricingResponseDetail.LeasePaymentOptions.Add(quote.Firm);
                reply.GetDetailedPricingResponseDetail.PricingRequestId = reply.GetDetailedPricingResponseDetail.PricingRequestId ?? quote.Id;
            }
            Move(deal, state.StatusFirmQuote);
            reply.TransactionResult = Ok();
            return reply;
        }

        private FirmQuotePricingResponse GetSavedFirmQuote(FirmQuotePricingRequest r)
        {
            var reply = new FirmQuotePricingResponse { TransactionDetail = Detail(r?.TransactionDetail), GetSavedPricingResponseDetail = new GetSavedPricingResponseDetail { LeasePaymentOptions = new List<LeasePaymentOption>() } };
            long appId = r?.GetSavedPricingRequest?.CreditApplicationID ?? 0;
            if (DealOf(appId) == null)
            {
                return Fail(reply, "FQ_APPLICATION", "No credit application " + appId + " for this user.");
            }
            var quotes = state.QuotesOf(user.UserName).Where(q => q.Kind == "FQ" && q.ApplicationRef == appId).ToList();
            reply.GetSavedPricingResponseDetail.LeasePaymentOptions = quotes.Select(q => q.Firm).ToList();
            reply.GetSavedPricingResponseDetail.PricingRequestId = quotes.Select(q => (decimal?)q.Id).FirstOrDefault();
            reply.TransactionResult = Ok();
            return reply;
        }

        /// <summary>
        /// Removes a firm quote of the application, or a saved quote (the app sends a saved quote's
        /// id as both numbers). A deal left with no firm quote goes back to approved.
        /// </summary>
        private DeleteSavedFirmQuoteResponse DeleteSavedFirmQuote(DeleteSavedFirmQuoteRequest r)
        {
            var reply = new DeleteSavedFirmQuoteResponse { TransactionDetail = Detail(r?.TransactionDetail), CreditApplicationID = r?.CreditApplicationID ?? 0, QuoteNumber = r?.QuoteNumber ?? 0 };
            var quote = state.QuotesOf(user.UserName).FirstOrDefault(q => q.Id == reply.QuoteNumber && (q.Kind == "FQ" ? q.ApplicationRef == reply.CreditApplicationID : q.Id == reply.CreditApplicationID));
            if (quote == null || quote.Accepted)
            {
                return Fail(reply, "QUOTE_DELETE", quote == null ? "No quote " + reply.QuoteNumber + " to delete." : "Quote " + quote.Id + " is accepted and cannot be deleted.");
            }
            state.Quotes.Remove(quote);
            var deal = quote.Kind == "FQ" ? DealOf(quote.ApplicationRef) : null;
            if (deal != null && deal.Status == state.StatusFirmQuote && !state.Quotes.Any(q => q.Kind == "FQ" && q.ApplicationRef == deal.ApplicationRef))
            {
                Move(deal, state.Credit.Approved.Status);
            }
            reply.TransactionResult = Ok();
            return reply;
        }

        /// <summary>
        /// Saved quick and detail quotes of the user, or the one QuoteID names.
        /// </summary>
        private SavingQuotesResponse GetIndicativeQuoteList(SavingQuotesRequest r)
        {
            var reply = new SavingQuotesResponse { TransactionDetail = Detail(r?.TransactionDetail), GetIndicativeQuoteListResponseDetails = new List<GetIndicativeQuoteListResponseDetail>() };
            var q0 = r?.RetrieveIndicativeQuotesPricingRequestDetail?.QuoteRequest;
            if (q0 == null)
            {
                return Fail(reply, "QUOTE_REQUEST", "RetrieveIndicativeQuotesPricingRequestDetail.QuoteRequest is required.");
            }
            reply.GetIndicativeQuoteListResponseDetails = state.QuotesOf(user.UserName)
                .Where(q => q.Kind != "FQ" && q.Saved && (q0.QuoteID == 0 || q.Id == q0.QuoteID))
                .Select(q => new GetIndicativeQuoteListResponseDetail
                {
                    QuoteID = q.Id,
                    CustomerName = q.CustomerName ?? "",
                    PartnerCreated = user.UserProfile?.PhxSupplierName,
                    QuoteDescription = q.Description,
                    RequestedBy = user.UserName,
                    DealAmount = q.Total,
                    QuoteType = q.Kind,
                    Country = q.Country,
                    Currency = q.Currency,
                    OfferName = "",
                    PublicSectorIndicator = "N",
                    FairMarketValueMargin = q.FairMarketValueMargin,
                    FinanceMargin = q.FinanceMargin,
                    SubscriptionMargin = q.SubscriptionMargin,
                    QuoteCreationDate = q.Created,
                    QuoteModifiedDate = q.Modified,
                    GetIndicativeOrRepaymentPricingQuoteDetails = new GetIndicativeOrRepaymentPricingQuoteDetails
                    {
                        HardwareAmount = q.HardwareAmount,
                        PrintersAmount = q.PrinterAmount,
                        SoftwareServicesAndOthersAmount = q.SoftwareAmount,
                        PaymentOptions = q.Options.Select(o => new PaymentOptions { LeaseType = o.LeaseType, LeaseTerm = o.LeaseTerm, PaymentFrequency = o.PaymentFrequency, Amount = o.Amount, AmountIncUplift = o.AmountIncUplift.ToString(CultureInfo.InvariantCulture) }).ToList(),
                    },
                    GetDetailedPricingQuoteDetails = new GetDetailedPricingQuoteDetails
                    {
                        ProductCategoryList = q.Products.Select(x => new SingleProduct { Item = x.Item, PCTCategory = x.PCTCategory, UnitPrice = x.UnitPrice, Quantity = (long)x.Quantity }).ToList(),
                        LeasePaymentOptions = q.Options.Select(o => new DetailedPricingLeasePaymentOptionType { LeaseType = o.LeaseType, LeaseTerm = o.LeaseTerm, PaymentFrequency = o.PaymentFrequency, Amount = o.AmountIncUplift }).ToList(),
                    },
                }).ToList();
            reply.TransactionResult = Ok();
            return reply;
        }

        /// <summary>
        /// A PDF of the firm, detail or quick quote the request names.
        /// </summary>
        private CreatePDFResponse GenerateViewDocument(CreatePDFRequest r)
        {
            var reply = new CreatePDFResponse { TransactionDetail = Detail(r?.TransactionDetail) };
            var d = r?.DocumentRequest;
            var mine = state.QuotesOf(user.UserName);
            Quote quote = d == null ? null
                : d.FirmQuoteId != 0 ? mine.FirstOrDefault(q => q.Kind == "FQ" && q.Id == d.FirmQuoteId && (d.AppId == 0 || q.ApplicationRef == d.AppId))
                : d.DetailedQuoteId != 0 ? mine.FirstOrDefault(q => q.Kind == "DQQ" && q.Id == d.DetailedQuoteId)
                : mine.FirstOrDefault(q => q.Kind == "QQ" && q.Id == d.QuickQuoteId);
            if (quote == null)
            {
                return Fail(reply, "PDF_QUOTE", "No quote found for the document request.");
            }
            reply.FileDetails = new FileDetails
            {
                QuickQuoteId = d.QuickQuoteId,
                DetailedQuoteId = d.DetailedQuoteId,
                FirmQuoteId = d.FirmQuoteId,
                AppId = d.AppId,
                FileName = "Quote_" + quote.Id + ".pdf",
                FileDescription = QuoteTitle(quote),
                FileContent = Pdf.Make(QuoteTitle(quote), QuoteLines(quote)),
            };
            reply.TransactionResult = Ok();
            return reply;
        }

        #endregion

        #region Credit application: partners, customers, states, address, submit, status, documents

        private PartnerResponse SearchPartnerList(PartnerSearchRequest r)
        {
            var reply = new PartnerResponse { TransactionDetail = Detail(r?.TransactionDetail), GetPartnerDetailsByPartnerNameDetail = new GetPartnerDetailsByPartnerNameDetail { PartnerDetails = new List<PartnerDetail>() } };
            var d = r?.GetPartnerDetailsByPartnerNameRequestDetail;
            if (d == null)
            {
                return Fail(reply, "PARTNER_TEXT", "GetPartnerDetailsByPartnerNameRequestDetail is required.");
            }
            // An empty SearchText lists every partner of the country (the app then filters on the device).
            reply.GetPartnerDetailsByPartnerNameDetail.PartnerDetails = state.Partners
                .Where(p => Contains(p.Name, d.SearchText ?? "") && (string.IsNullOrEmpty(d.CountryCode) || p.Address?.CountryCodeIso2 == d.CountryCode))
                .Select(Clone).ToList();
            reply.TransactionResult = Ok();
            return reply;
        }

        /// <summary>
        /// By tax or registration id (SearchType CustomerSearchByUid), else by a part of the name;
        /// in the country of the request's address when it names one.
        /// </summary>
        private CustomerSearchResponse GetCustomerList(CustomerSearchRequest r)
        {
            var reply = new CustomerSearchResponse { TransactionDetail = Detail(r?.TransactionDetail), SearchCustByCustNameOrTaxIDResponseDetails = new List<SearchCustByCustNameOrTaxIDResponseDetailType>() };
            var d = r?.SearchCustByCustNameOrTaxIDRequestDetails;
            bool byUid = d != null && !string.IsNullOrWhiteSpace(d.CustomerUID) && (d.SearchType == state.CustomerSearchByUid || string.IsNullOrWhiteSpace(d.CustomerSearchTextName));
            if (d == null || (!byUid && string.IsNullOrWhiteSpace(d.CustomerSearchTextName)))
            {
                return Fail(reply, "CUSTOMER_TEXT", "CustomerSearchTextName or CustomerUID is required.");
            }
            string country = d.Address?.CountryCodeIso2;
            reply.SearchCustByCustNameOrTaxIDResponseDetails = state.Customers
                .Where(c => byUid ? Plain(c.UID) == Plain(d.CustomerUID) : Contains(c.CustomerName, d.CustomerSearchTextName))
                .Where(c => string.IsNullOrEmpty(country) || c.Address?.CountryCodeIso2 == country)
                .Select(c => new SearchCustByCustNameOrTaxIDResponseDetailType { CustomerID = c.CustomerID, CustomerName = c.CustomerName, Address = Clone(c.Address) ?? new CustomerAddress(), UID = c.UID, DNBNumber = c.DNBNumber })
                .ToList();
            reply.TransactionResult = Ok();
            return reply;
        }

        private GetStateListResponse GetStateList(GetStateListRequest r)
        {
            var reply = new GetStateListResponse { TransactionDetail = Detail(r?.TransactionDetail), StateList = new List<StateList>() };
            if (string.IsNullOrWhiteSpace(r?.CountryCode))
            {
                return Fail(reply, "STATE_COUNTRY", "CountryCode is required.");
            }
            List<StateList> states;
            reply.StateList = state.States.TryGetValue(r.CountryCode.Trim().ToUpperInvariant(), out states) ? states.ToList() : new List<StateList>();
            reply.TransactionResult = Ok();
            return reply;
        }

        /// <summary>
        /// The city must be given, the state must be one of the country's, and the postal code must
        /// have the country's form.
        /// </summary>
        private AddressValidationResponse AddressValidation(AddressValidationRequest r)
        {
            var reply = new AddressValidationResponse { TransactionDetail = Detail(r?.TransactionDetail) };
            var a = r?.CheckCustomerAddressRequestDetail;
            if (a == null || string.IsNullOrWhiteSpace(a.CountryCode) || string.IsNullOrWhiteSpace(a.City))
            {
                return Fail(reply, "ADDRESS_REQUIRED", "CountryCode and City are required.");
            }
            string country = a.CountryCode.Trim().ToUpperInvariant();
            List<StateList> states;
            string pattern;
            if (state.States.TryGetValue(country, out states) && states.Count > 0 && !states.Any(s => string.Equals(s.StateCode, a.State?.Trim(), StringComparison.OrdinalIgnoreCase)))
            {
                return Fail(reply, "ADDRESS_STATE", "State '" + a.State + "' is not a state of " + country + ".");
            }
            if (state.PostalCodes.TryGetValue(country, out pattern) && !Regex.IsMatch(a.ZipCode?.Trim() ?? "", "^(" + pattern + ")$", RegexOptions.IgnoreCase))
            {
                return Fail(reply, "ADDRESS_POSTCODE", "Postal code '" + a.ZipCode + "' is not valid for " + country + ".");
            }
            reply.TransactionResult = Ok();
            return reply;
        }

        /// <summary>
        /// Records the customer (new or known by name) and a new deal with new ids, decided from
        /// the requested amount by the credit rules.
        /// </summary>
        private CustomerOverviewSubmitResponse CreateCreditRequestPP(CustomerOverviewSubmitRequest r)
        {
            var reply = new CustomerOverviewSubmitResponse { TransactionDetail = Detail(r?.TransactionDetail) };
            var d = r?.CreateCreditRequestPPRequestDetail;
            var c = d?.PPCustomerDetails;
            var money = d?.PPCreditRequest;
            if (string.IsNullOrWhiteSpace(c?.CustomerLegalName) || money == null)
            {
                return Fail(reply, "CREDIT_CUSTOMER", "PPCustomerDetails.CustomerLegalName and PPCreditRequest are required.");
            }
            decimal amount = money.PPTotalRequestAmount > 0 ? money.PPTotalRequestAmount : money.PPHardwareAmount + money.PPPrinterAmount + money.PPSoftwareAmount + money.PPServicesAmount;
            if (amount <= 0)
            {
                return Fail(reply, "CREDIT_AMOUNT", "The requested amount must be more than zero.");
            }
            var customer = state.Customers.FirstOrDefault(x => string.Equals(x.CustomerName, c.CustomerLegalName.Trim(), StringComparison.OrdinalIgnoreCase));
            if (customer == null)
            {
                var a = c.CustomerAddress;
                customer = new GatewayCustomer
                {
                    CustomerID = state.NewId().ToString(),
                    CustomerName = c.CustomerLegalName.Trim(),
                    UID = c.CustomerTaxOrRegistrationId,
                    Address = a == null ? new CustomerAddress() : new CustomerAddress { AddressLine1 = a.AddressLine1, AddressLine2 = a.AddressLine2, City = a.City, StateISO2Code = a.StateCode, PostalCode = a.PostalCode, CountryCodeIso2 = a.CountryCodeIso2, TaxState = a.TaxState },
                };
                state.Customers.Add(customer);
            }
            if (!string.IsNullOrWhiteSpace(c.CustomerContactEmail) && !customer.Contacts.Any(x => string.Equals(x.EmailAddress, c.CustomerContactEmail, StringComparison.OrdinalIgnoreCase)))
            {
                customer.Contacts.Add(new CustomerContact { FirstName = c.CustomerContactFirstName, LastName = c.CustomerContactLastName, EmailAddress = c.CustomerContactEmail, PhoneNumber = c.CustomerContactPhone });
            }

            // The partner whose rep the request names (the one picked in partner search), else the supplier's.
            long repId = d.RepresentativeInfo?.PartnerRepID ?? 0;
            var partner = state.Partners.FirstOrDefault(x => repId != 0 && x.PartnerREP != null && x.PartnerREP.Any(p => p.REPID == repId))
                ?? state.Partners.FirstOrDefault(x => x.PhxSupplierID == r.TransactionDetail?.PartnerSupplierId?.ToString());
            var rep = partner?.PartnerREP?.FirstOrDefault(x => x.REPID == repId);
            var rules = state.Credit;
            Outcome outcome = amount <= rules.ApproveUpTo ? rules.Approved : amount > rules.DeclineAbove ? rules.Declined : rules.MoreInfo;
            var deal = new Deal
            {
                ApplicationRef = state.NewId(),
                RequestId = state.NewId(),
                Owner = user.UserName,
                PartnerId = partner?.PhxSupplierID ?? user.UserProfile?.PhxSupplierId?.ToString(),
                PartnerName = partner?.Name ?? user.UserProfile?.PhxSupplierName,
                PartnerRepID = rep?.REPID.ToString(),
                CustomerID = customer.CustomerID,
                CustomerName = customer.CustomerName,
                RequestedDealAmount = amount,
                Currency = string.IsNullOrEmpty(money.PPRequestAmountCurrency) ? user.UserProfile?.UserCountryCode == null ? "" : HPUtilMethods.getCurrencyCodebyCountry(user.UserProfile.UserCountryCode) : money.PPRequestAmountCurrency,
                ApprovedAmount = outcome == rules.Approved ? amount : 0,
                DecisionCode = outcome.Code,
                DecisionDescription = outcome.Description,
                FinalDecision = outcome != rules.MoreInfo,
            };
            if (outcome == rules.MoreInfo)
            {
                deal.DocumentsNeeded = rules.DocumentsRequested.Select(x => new CreditApplDocDetailType
                {
                    CreditAppDocID = state.NewId().ToString(),
                    CreditAppDocDescription = x,
                    CreditAppDocComments = x + " is needed for requests above " + Money(rules.ApproveUpTo) + ".",
                    TrimIntfId = "",
                }).ToList();
            }
            state.Deals.Add(deal);
            Move(deal, outcome.Status);
            reply.CreateCreditRequestPPResponseDetail = new CreateCreditRequestPPResponseDetail
            {
                PartnerRepID = rep?.REPID.ToString(),
                PartnerRepName = rep?.REPName,
                RequestId = deal.RequestId,
                CreditApplicationId = deal.ApplicationRef.ToString(),
                CreditDecisionCode = deal.DecisionCode,
                CreditDecisionDescription = deal.DecisionDescription,
                FinalCreditDecisionInd = deal.FinalDecision,
                Comments = money.PPComments,
            };
            reply.TransactionResult = Ok();
            return reply;
        }

        private GetCreditRequestStatusResponseType GetCreditRequestStatus(GetCreditRequestStatusRequestType r)
        {
            var reply = new GetCreditRequestStatusResponseType { TransactionDetail = Detail(r?.TransactionDetail) };
            var q = r?.GetCreditRequestStatusRequestDetail;
            var deal = q == null ? null : state.DealsOf(user.UserName).FirstOrDefault(x => (q.CreditApplicationId != 0 && x.ApplicationRef == q.CreditApplicationId) || (q.CreditApplicationId == 0 && q.RequestId != 0 && x.RequestId == q.RequestId));
            if (deal == null)
            {
                return Fail(reply, "CREDIT_STATUS", "No credit application " + q?.CreditApplicationId + " for this user.");
            }
            reply.GetCreditRequestStatusResponseDetail = new GetCreditRequestStatusResponseDetailType
            {
                RequestId = deal.RequestId,
                BatchId = 0,
                ObvoriaCreditRequestId = deal.RequestId,
                CreditApplicationId = deal.ApplicationRef,
                CreditDecisionCode = deal.DecisionCode,
                CreditDecisionDescription = deal.DecisionDescription,
                RevisedApprovedAmount = deal.ApprovedAmount > 0 ? deal.ApprovedAmount : deal.DecisionCode == state.Credit.Declined.Code ? state.Credit.ApproveUpTo : 0,
                RequestAmountCurrency = deal.Currency,
                FinalCreditDecisionInd = deal.FinalDecision,
                Comments = deal.Status,
                OverrideCountrySettings = "N",
                DefaultCommission = deal.DefaultCommission,
                CreditApplDocDetail = deal.DocumentsNeeded.Select(Clone).ToList(),
                ConditionDetails = Clone(deal.Conditions) ?? new ConditionDetailsType(),
            };
            reply.TransactionResult = Ok();
            return reply;
        }

        /// <summary>
        /// Keeps a document the deal waits for; the deal goes to "more info provided".
        /// </summary>
        private AddDocumentResponse FileUploadRequest(AddDocumentsRequest r)
        {
            var reply = new AddDocumentResponse { TransactionDetail = Detail(r?.TransactionDetail) };
            var f = r?.FileUploadRequestDetail?.FileDetails;
            if (string.IsNullOrWhiteSpace(f?.CreditAppDocID) || string.IsNullOrWhiteSpace(f.FileName))
            {
                return Fail(reply, "UPLOAD_FILE", "FileDetails.CreditAppDocID and FileName are required.");
            }
            long appId = ToLong(r.CreditApplicationInfo?.CreditApplicationId);
            var deal = state.DealsOf(user.UserName).FirstOrDefault(x => (appId == 0 || x.ApplicationRef == appId) && x.DocumentsNeeded.Any(doc => doc.CreditAppDocID == f.CreditAppDocID));
            if (deal == null)
            {
                return Fail(reply, "UPLOAD_DOC", "Document " + f.CreditAppDocID + " is not awaited by credit application " + appId + ".");
            }
            deal.DocumentsNeeded.RemoveAll(doc => doc.CreditAppDocID == f.CreditAppDocID);
            deal.Files.Add(f);
            Move(deal, state.StatusMoreInfoProvided);
            reply.TransactionResult = Ok();
            return reply;
        }

        #endregion

        #region Products, contacts, acceptance, lease document, mail

        private FirmQuoteProductResponse GetProductList(FirmQuoteProductRequest r)
        {
            var reply = new FirmQuoteProductResponse { TransactionDetail = Detail(r?.TransactionDetail), ProductListDetails = new List<ProductListDetail>() };
            if (string.IsNullOrWhiteSpace(r?.CountryCodeIso2))
            {
                return Fail(reply, "PRODUCT_COUNTRY", "CountryCodeIso2 is required.");
            }
            List<ProductListDetail> products;
            reply.ProductListDetails = state.Products.TryGetValue(r.CountryCodeIso2.Trim().ToUpperInvariant(), out products) ? products.Select(Clone).ToList() : new List<ProductListDetail>();
            reply.TransactionResult = Ok();
            return reply;
        }

        private FirmQuoteGetCustomerContactsResponse GetCustomerContacts(FirmQuoteGetCustomerContactsRequest r)
        {
            var reply = new FirmQuoteGetCustomerContactsResponse { TransactionDetail = Detail(r?.TransactionDetail), CustomerContact = new List<CustomerContact>() };
            var deal = r == null ? null : DealOf(r.CreditAPPID);
            if (deal == null)
            {
                return Fail(reply, "CONTACT_APPLICATION", "No credit application " + r?.CreditAPPID + " for this user.");
            }
            var customer = state.Customers.FirstOrDefault(c => c.CustomerID == deal.CustomerID);
            reply.CustomerContact = customer == null ? new List<CustomerContact>() : customer.Contacts.Select(Clone).ToList();
            reply.TransactionResult = Ok();
            return reply;
        }

        /// <summary>
        /// Accepts a firm quote of the application for signing (by the signer given, if any); the
        /// deal's lease documents become available.
        /// </summary>
        private EsignatureResponse AcceptQuote(EsignatureRequest r)
        {
            var reply = new EsignatureResponse { TransactionDetail = Detail(r?.TransactionDetail) };
            var quote = r == null ? null : state.QuotesOf(user.UserName).FirstOrDefault(q => q.Kind == "FQ" && q.Id == r.QuoteNumber && q.ApplicationRef == r.CreditApplicationID);
            if (quote == null)
            {
                return Fail(reply, "ACCEPT_QUOTE", "No firm quote " + r?.QuoteNumber + " for credit application " + r?.CreditApplicationID + ".");
            }
            var signer = r.CustomerSignatoryApprover;
            if (!string.IsNullOrEmpty(signer?.Email) && !Regex.IsMatch(signer.Email, @"^[^@\s]+@[^@\s]+\.[^@\s]+$"))
            {
                return Fail(reply, "ACCEPT_EMAIL", "Signer e-mail '" + signer.Email + "' is not valid.");
            }
            foreach (var other in state.Quotes.Where(q => q.Kind == "FQ" && q.ApplicationRef == quote.ApplicationRef))
            {
                other.Accepted = false;
            }
            quote.Accepted = true;
            quote.Signer = signer;
            quote.Modified = DateTime.UtcNow;
            var deal = DealOf(quote.ApplicationRef);
            Move(deal, state.StatusLeaseDocs);
            string to = !string.IsNullOrEmpty(signer?.Email) ? signer.Email : state.Customers.FirstOrDefault(c => c.CustomerID == deal.CustomerID)?.Contacts.Select(c => c.EmailAddress).FirstOrDefault() ?? user.UserName;
            reply.DocGenResult = true;
            reply.DocGenMessage = "Lease documents for quote " + quote.Id + " of application " + quote.ApplicationRef + " sent to " + to + ".";
            reply.TransactionResult = Ok();
            return reply;
        }

        private ViewBLADocumentResponse ViewBLADocument(ViewBLADocumentRequest r)
        {
            var reply = new ViewBLADocumentResponse { TransactionDetail = Detail(r?.TransactionDetail) };
            long appId = ToLong(r?.RequestDetails?.CreditAppID);
            var deal = DealOf(appId);
            var quote = deal == null ? null : state.Quotes.FirstOrDefault(q => q.Kind == "FQ" && q.ApplicationRef == appId && q.Accepted);
            if (quote == null)
            {
                return Fail(reply, "BLA_QUOTE", "Credit application " + r?.RequestDetails?.CreditAppID + " has no accepted quote.");
            }
            var lines = new List<string> { "Customer: " + deal.CustomerName, "Lessor's partner: " + deal.PartnerName, "Signer: " + (string.IsNullOrEmpty(quote.Signer?.Email) ? "customer contact" : quote.Signer.FirstName + " " + quote.Signer.LastName + " <" + quote.Signer.Email + ">") };
            lines.AddRange(QuoteLines(quote));
            string title = "Lease agreement for application " + deal.ApplicationRef;
            reply.FileDetails = new FileDetailsType { CreditAppID = deal.ApplicationRef.ToString(), QuoteId = quote.Id, FileName = "LeaseAgreement_" + deal.ApplicationRef + ".pdf", FileDescription = title, FileContent = Pdf.Make(title, lines) };
            reply.TransactionResult = Ok();
            return reply;
        }

        private ContactUsResponse SendEmail(ContactUsRequest r)
        {
            var reply = new ContactUsResponse { TransactionDetail = Detail(r?.TransactionDetail) };
            if (string.IsNullOrWhiteSpace(r?.ToEmail) || !r.ToEmail.Contains("@") || string.IsNullOrWhiteSpace(r.Body))
            {
                return Fail(reply, "MAIL_FIELDS", "ToEmail and Body are required.");
            }
            state.Outbox.Add(new Mail { From = user.UserName, ToEmail = r.ToEmail, Subject = r.Subject, Body = r.Body, Sent = DateTime.UtcNow });
            reply.TransactionResult = Ok();
            return reply;
        }

        #endregion

        #region Pricing

        /// <summary>
        /// One priced combination of a request: the term as sent, its months, a lease type and a
        /// payment frequency.
        /// </summary>
        private class Combo
        {
            public string TermText;
            public int Months;
            public LeaseTypeRate Type;
            public FrequencyCode Frequency;
        }

        /// <summary>
        /// Fills combos from the comma separated terms, types and frequencies (a code meaning several
        /// frequencies stands for each); returns what is wrong with them, or null.
        /// </summary>
        private string Combos(string terms, string types, string frequencies, List<Combo> combos)
        {
            var termList = Split(terms);
            var typeList = Split(types);
            var frequencyList = Split(frequencies);
            if (termList.Count == 0 || typeList.Count == 0 || frequencyList.Count == 0)
            {
                return "LeaseTerm, LeaseType and PaymentFrequency are required.";
            }
            var expanded = new List<FrequencyCode>();
            foreach (var code in frequencyList)
            {
                var f = state.Frequencies.FirstOrDefault(x => x.Code == code);
                if (f == null)
                {
                    return "Unknown payment frequency '" + code + "'.";
                }
                expanded.AddRange(f.Means == null ? new[] { f } : f.Means.Select(m => state.Frequencies.First(x => x.Code == m)));
            }
            foreach (var termText in termList)
            {
                int months;
                if (!int.TryParse(new string(termText.Where(char.IsDigit).ToArray()), out months) || months <= 0)
                {
                    return "Unknown lease term '" + termText + "'.";
                }
                foreach (var code in typeList)
                {
                    var type = state.LeaseTypes.FirstOrDefault(x => x.Code == code);
                    if (type == null)
                    {
                        return "Unknown lease type '" + code + "'.";
                    }
                    combos.AddRange(expanded.Distinct().Select(f => new Combo { TermText = termText, Months = months, Type = type, Frequency = f }));
                }
            }
            return null;
        }

        /// <summary>
        /// Level payment of an annuity at the type's yearly rate, less the present value of the
        /// type's residual; paid in advance it is one period's interest less.
        /// </summary>
        private static decimal Payment(decimal principal, Combo c)
        {
            int perYear = c.Frequency.PeriodsPerYear > 0 ? c.Frequency.PeriodsPerYear : 12;
            int n = Math.Max(1, (int)Math.Round(c.Months * perYear / 12.0));
            double i = (double)c.Type.AnnualRatePercent / 100 / perYear;
            double residual = (double)(principal * c.Type.ResidualPercent / 100);
            double financed = (double)principal - residual / Math.Pow(1 + i, n);
            double pay = i == 0 ? financed / n : financed * i / (1 - Math.Pow(1 + i, -n));
            if (c.Frequency.Advance)
            {
                pay /= 1 + i;
            }
            return Math.Round((decimal)pay, 2);
        }

        private static decimal Margin(Quote q, LeaseTypeRate type)
        {
            switch (type.Margin)
            {
                case "FairMarketValue": return q.FairMarketValueMargin;
                case "Subscription": return q.SubscriptionMargin;
                default: return q.FinanceMargin;
            }
        }

        private static decimal Uplift(decimal total, Quote q, LeaseTypeRate type)
        {
            return total * (1 + Margin(q, type) / 100);
        }

        private static void SetMargins(Quote q, decimal fmv, decimal finance, decimal subscription)
        {
            q.FairMarketValueMargin = fmv;
            q.FinanceMargin = finance;
            q.SubscriptionMargin = subscription;
        }

        private Quote NewQuote(string kind, bool saved, string customer, string description, string country, string currency, decimal total)
        {
            var quote = new Quote
            {
                Id = state.NewId(),
                Owner = user.UserName,
                Kind = kind,
                Saved = saved,
                Created = DateTime.UtcNow,
                Modified = DateTime.UtcNow,
                CustomerName = customer,
                Description = description,
                Country = country,
                Currency = currency,
                Total = total,
            };
            state.Quotes.Add(quote);
            return quote;
        }

        private static string QuoteTitle(Quote q)
        {
            return (q.Kind == "FQ" ? "Firm quote " : q.Kind == "DQQ" ? "Detail quote " : "Quick quote ") + q.Id;
        }

        private static List<string> QuoteLines(Quote q)
        {
            var lines = new List<string>();
            if (q.Kind == "FQ")
            {
                lines.Add("Credit application: " + q.ApplicationRef + (q.Accepted ? " (accepted)" : ""));
            }
            lines.Add("Customer: " + q.CustomerName);
            lines.Add("Date: " + q.Created.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture));
            lines.Add("Amount financed: " + Money(q.Total) + " " + q.Currency);
            if (q.Kind == "FQ")
            {
                lines.AddRange(q.Firm.EquipmentList?.Select(e => "  " + e.Quantity + " x " + e.Item + " (" + e.PCTCategory + ") at " + Money(e.UnitPrice)) ?? new string[0]);
                lines.Add(q.Firm.Program + " " + q.Firm.Type + ", " + q.Firm.LeaseTerm + " months, " + q.Firm.PaymentTerm + ": " + Money(q.Firm.PaymentAmount));
            }
            else
            {
                lines.AddRange(q.Products.Select(e => "  " + e.Quantity + " x " + e.Item + " (" + e.PCTCategory + ") at " + Money(e.UnitPrice)));
                lines.AddRange(q.Options.Select(o => o.LeaseType + ", " + o.LeaseTerm + " months, " + o.PaymentFrequency + ": " + Money(o.AmountIncUplift)));
            }
            return lines;
        }

        #endregion

        #region Helpers

        private static T Read<T>(string body) where T : class
        {
            try
            {
                return JsonConvert.DeserializeObject<T>(body);
            }
            catch (JsonException)
            {
                return null;
            }
        }

        private static T Clone<T>(T value) where T : class
        {
            return value == null ? null : JsonConvert.DeserializeObject<T>(JsonConvert.SerializeObject(value));
        }

        private static TransactionResult Ok()
        {
            return new TransactionResult { ResultSuccess = true, Validation = new List<Validations>(), ValidationEquipmentMapping = new List<ValidationEquipmentMapping>() };
        }

        /// <summary>
        /// Marks reply (any of the replies, all of which carry TransactionResult) as failed.
        /// </summary>
        private static T Fail<T>(T reply, string id, string text)
        {
            ((dynamic)reply).TransactionResult = new TransactionResult
            {
                ResultSuccess = false,
                Validation = new List<Validations> { new Validations { ValidationId = id, ValidationText = text } },
                ValidationEquipmentMapping = new List<ValidationEquipmentMapping>(),
            };
            return reply;
        }

        /// <summary>
        /// The reply's TransactionDetail: the request's, or a new one.
        /// </summary>
        private static TransactionDetail Detail(TransactionDetail request)
        {
            return Clone(request) ?? new TransactionDetail();
        }

        private Deal DealOf(long applicationRef)
        {
            return state.DealsOf(user.UserName).FirstOrDefault(x => x.ApplicationRef == applicationRef);
        }

        private void Move(Deal deal, string status)
        {
            deal.Status = status;
            deal.Updated = DateTime.UtcNow;
        }

        private string NextAction(string status)
        {
            string action;
            return status != null && state.NextActions.TryGetValue(status, out action) ? action : "";
        }

        private string FullName()
        {
            return ((user.UserProfile?.UserFirstName ?? "") + " " + (user.UserProfile?.UserLastName ?? "")).Trim();
        }

        private static string ServerDate(DateTime local)
        {
            return local.ToString(HPUtilMethods.ServerDateFormat, CultureInfo.InvariantCulture);
        }

        private static bool ParseUtc(string text, out DateTime value)
        {
            return DateTime.TryParseExact(text ?? "", "MM/dd/yyyy hh:mm:ss tt", CultureInfo.InvariantCulture, DateTimeStyles.AssumeUniversal | DateTimeStyles.AdjustToUniversal, out value);
        }

        private static long ToLong(object value)
        {
            long result;
            return value != null && long.TryParse(Convert.ToString(value is JValue j ? j.Value : value, CultureInfo.InvariantCulture), out result) ? result : 0;
        }

        private static List<string> Split(string csv)
        {
            return (csv ?? "").Split(',').Select(x => x.Trim()).Where(x => x.Length > 0).Distinct().ToList();
        }

        private static bool Contains(string text, string part)
        {
            return text != null && text.IndexOf(part.Trim(), StringComparison.OrdinalIgnoreCase) >= 0;
        }

        private static string Plain(string id)
        {
            return new string((id ?? "").Where(char.IsLetterOrDigit).ToArray()).ToUpperInvariant();
        }

        private static string Money(decimal amount)
        {
            return amount.ToString("#,0.00", CultureInfo.InvariantCulture);
        }

        #endregion
    }
}
