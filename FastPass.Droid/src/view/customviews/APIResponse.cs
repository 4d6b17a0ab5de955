/*
 * Turns lease-quoting screens' choices into service requests and turns service responses into
 * lists for display. GetButtonStringArray runs once in the constructor and loads pairs of display
 * labels and short codes from resources. The request builders use these pairs to translate labels
 * into codes, and the response readers translate codes back into labels. Several methods read and
 * write static members of CommonClass and CommonClass_DetailQuote, such as the selected lease
 * types, terms and frequencies, the product list and the returned quote ids. Each network call
 * resets the timer, logs its payload, loads device cookies for its endpoint and awaits a service.
 * Failures are logged and turned into a null or false result, and some of them also show an error
 * dialog.
 */
using Android.App;
using Android.Content;
using Android.OS;
using Android.Webkit;
using FastPass.Droid.androidutils;
using FastPass.Models;
using FastPass.Services;
using FastPass.Utilities;
using ALRITRO.Droid.Utility;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Threading.Tasks;

namespace FastPass.Droid.view.customviews
{
    /// <summary>
    /// Holds no per-call state beyond the loaded label strings and the last detail-quote list, so
    /// one instance can serve several calls on a screen.
    /// </summary>
    public class APIResponse
    {
        #region Variables

        /// <summary>
        /// Static and shared by every instance, and by any code that reads APIResponse.Quotes.
        /// GetLeasePaymentOption_QQ replaces it with a new list each time it parses a non-empty
        /// response.
        /// </summary>
        public static List<LeasePaymentOptions> Quotes = new List<LeasePaymentOptions>();
        /// <summary>
        /// Shared dialog helper, taken as a singleton in the constructor. CreatePDF and
        /// GetSaveQuote use it to show their error messages.
        /// </summary>
        private CommonErrorMessages commonErrorMessages;
        public object quickQuoteService { get; private set; }

        /// <summary>
        /// GetDetailedPricing has parameters with these same three names, which hide these fields,
        /// so that method writes to the objects the caller passes in.
        /// </summary>
        PricingRequest_DQ pricingRequest = new PricingRequest_DQ();
        TransactionDetail transactionDetail = new TransactionDetail();
        SourceEntryPerson sourceEntryPerson = new SourceEntryPerson();

        /// <summary>
        /// Rebuilt as a new list on each parse in GetLeasePaymentOption_DQ and then returned, so a
        /// list handed out earlier is not changed by a later call.
        /// </summary>
        private List<LeasePaymentOption_DQ> DQ_LeasePaymentOption = new List<LeasePaymentOption_DQ>();

        /// <summary>
        /// Used by GetSaveQuote to fetch the saved detail quotes.
        /// </summary>
        DetailQuoteService detailQuoteService = new DetailQuoteService();

        /// <summary>
        /// Label and code strings loaded from resources. Finance/FL, Subscription/SUB, Monthly/MON
        /// and Quarterly/QUA are the pairs that the Replace calls translate in both directions.
        /// </summary>
        string Subscription, FIN, FMV, MON, QUA, Finance, Monthly, Quarterly, btn12, btn24, btn36, btn48, btn60, FL, SUB, Detail_Quote, ALL, ERR_MOREAMT, ERR_LESSAMT,
            ERR_NODATA, ServerNotResponding, Max_Amount, Min_Amount;
        #endregion


        /// <summary>
        /// Loads the strings before anything else, because every translation below calls
        /// String.Replace with these fields.
        /// </summary>
        public APIResponse()
        {
            // If a resource lookup throws, the error is logged and the fields after it stay null.
            // A later Replace with a null search value then throws, which the calling method's
            // catch turns into a null result.
            GetButtonStringArray();
            commonErrorMessages = CommonErrorMessages.Instance;
        }

        #region Methods
        /// <summary>
        /// Builds the request for all pricing options for detail quote
        /// </summary>
        /// <param name="productCategoryLists"></param>
        /// <param name="transactionDetail"></param>
        /// <param name="sourceEntryPerson"></param>
        /// <param name="pricingRequest"></param>
        /// <returns>DetailQuotePricingRequest</returns>
        public DetailQuotePricingRequest GetDetailedPricing(List<ProductCategoryList> productCategoryLists, TransactionDetail transactionDetail, SourceEntryPerson sourceEntryPerson, PricingRequest_DQ pricingRequest, bool SavePricingRequest, string CustomerName, string Description)
        {

            // Fills the caller's pricingRequest in place, wraps it with the transaction and person
            // details, and returns that envelope. The lease choices come from the static
            // selections in CommonClass_DetailQuote.
            DetailQuotePricingRequest getDetailedPricingRequest;
            try
            {
                // Terms are sent as one comma-separated string; for example, selected terms "12"
                // and "24" become "12,24".
                pricingRequest.LeaseTerm = string.Join(",", CommonClass_DetailQuote.DQL_LeaseTerm);
                pricingRequest.PaymentFrequency = string.Join(",", CommonClass_DetailQuote.DQL_Frequency);
                // Display names become codes; for example, "Monthly,Quarterly" becomes MON + "," +
                // QUA.
                pricingRequest.PaymentFrequency = pricingRequest.PaymentFrequency.Replace(Quarterly, QUA).Replace(Monthly, MON);

                // When both codes are present, the whole value collapses to the single ALL string.
                // A single frequency keeps its own code.
                pricingRequest.PaymentFrequency = pricingRequest.PaymentFrequency.Contains(MON) && pricingRequest.PaymentFrequency.Contains(QUA) ? ALL : pricingRequest.PaymentFrequency;

                // The joined value still holds display names at this point. The margin checks
                // below also test the untranslated DQL_LeaseType list, so they must match labels,
                // not codes.
                pricingRequest.LeaseType = string.Join(",", CommonClass_DetailQuote.DQL_LeaseType);
                // The three margins start at 0 and each selected lease type sets its own margin
                // to the commission, so every selected type keeps the commission and the types
                // that were not selected stay at 0.
                pricingRequest.SubscriptionMargin = pricingRequest.FinanceMargin = pricingRequest.FairMarketValueMargin = 0;
                if (CommonClass_DetailQuote.DQL_LeaseType.Contains(Subscription))
                {
                    pricingRequest.SubscriptionMargin = CommonClass_DetailQuote.DQ_Commission;
                }
                if (CommonClass_DetailQuote.DQL_LeaseType.Contains(FMV))
                {
                    pricingRequest.FairMarketValueMargin = CommonClass_DetailQuote.DQ_Commission;
                }
                if (CommonClass_DetailQuote.DQL_LeaseType.Contains(Finance))
                {
                    pricingRequest.FinanceMargin = CommonClass_DetailQuote.DQ_Commission;
                }

                // Translation runs only after the margin checks. FMV has no replacement, so that
                // label is sent as it stands. Finance is replaced before Subscription.
                pricingRequest.LeaseType = pricingRequest.LeaseType.Replace(Finance, FL).Replace(Subscription, SUB);

                // Fixed values for every detail-quote request: an empty state code, promotion id
                // "0", an empty promotion description and no public-sector flag.
                pricingRequest.StateCode = "";
                pricingRequest.OfferPromotionId = "0";
                pricingRequest.OfferPromotionDesc = "";
                pricingRequest.PublicSectorIndicator = false;

                // Margins for lease kinds this screen does not offer are always sent as 0.
                pricingRequest.HirePurchaseMargin = 0;
                pricingRequest.LoanMargin = 0;
                pricingRequest.MPSMargin = 0;

                pricingRequest.SavePricingRequest = SavePricingRequest;
                pricingRequest.PricingRequestDescription = Description;
                pricingRequest.CustomerName = CustomerName;
                // The comment field always carries the localized detail-quote label, not text from
                // the user.
                pricingRequest.Comments = Detail_Quote;

                // The same list goes into the request and into
                // CommonClass_DetailQuote.DQ_ProductCategoryList, where ProductCategoryLists
                // cleared it beforehand, so other code can read the products that were last
                // priced.
                pricingRequest.ProductCategoryList = productCategoryLists;
                CommonClass_DetailQuote.DQ_ProductCategoryList = productCategoryLists;

                getDetailedPricingRequest = new DetailQuotePricingRequest
                {
                    TransactionDetail = transactionDetail,
                    GetDetailedPricingRequestDetail = new GetDetailedPricingRequestDetail_DQ
                    {
                        SourceEntryPerson = sourceEntryPerson,
                        PricingRequest = pricingRequest
                    }
                };
                return getDetailedPricingRequest;
            }
            catch (Exception ex)
            {
                // On any exception the error is logged and null is returned, and pricingRequest
                // may already be partly changed. Callers must check for null before sending.
                AppLoggerDroid.TrackErrorWithException(Android.App.Application.Context, ex);
                return null;
            }
        }

        /// <summary>
        /// Saves returned All quotes options in List variable
        /// </summary>
        /// <param name="response"></param>
        /// <returns>List<LeasePaymentOption_DQ></returns>
        public List<LeasePaymentOption_DQ> GetLeasePaymentOption_DQ(DetailQuotePricingResponse response)
        {
            // Reads a detail-quote pricing response into display form. It keeps only the options
            // whose lease type and frequency the user selected, and it records the returned
            // pricing request id. It returns null when there are no options or when any step
            // fails.
            try
            {
                // The id is cleared first and set again only after the whole loop succeeds, so
                // every failure or empty path leaves it null.
                CommonClass_DetailQuote.DQ_DetailQuoteId = null;
                // The response itself is not checked here. A null response throws, is logged by
                // the outer catch and gives null.
                if (response.GetDetailedPricingResponseDetail != null && response.GetDetailedPricingResponseDetail.LeasePaymentOptions != null &&
                    response.GetDetailedPricingResponseDetail.LeasePaymentOptions.Count > 0)
                {
                    List<LeasePaymentOption_DQ> LeasePaymentOption = response.GetDetailedPricingResponseDetail.LeasePaymentOptions;
                    if (LeasePaymentOption != null && LeasePaymentOption.Count > 0)
                    {
                        LeasePaymentOption_DQ leasePaymentOption = new LeasePaymentOption_DQ();
                        // A fresh list, so the list returned by an earlier call keeps its
                        // contents.
                        DQ_LeasePaymentOption = new List<LeasePaymentOption_DQ>();
                        DQ_LeasePaymentOption.Clear();
                        try
                        {
                            for (int i = 0; i < LeasePaymentOption.Count; i++)
                            {
                                // Each option in the response is changed in place, so the caller's
                                // response object afterwards holds display names, not codes.
                                LeasePaymentOption[i].LeaseType = LeasePaymentOption[i].LeaseType.Replace(FL, Finance);
                                LeasePaymentOption[i].LeaseType = LeasePaymentOption[i].LeaseType.Replace(SUB, Subscription);
                                LeasePaymentOption[i].PaymentFrequency = LeasePaymentOption[i].PaymentFrequency.Replace(MON, Monthly);
                                LeasePaymentOption[i].PaymentFrequency = LeasePaymentOption[i].PaymentFrequency.Replace(QUA, Quarterly);

                                // Filters against the user's selections; for example, with only
                                // Finance and Monthly selected, a Subscription/Monthly option is
                                // dropped. Options whose code did not translate also fail this
                                // test.
                                if (CommonClass_DetailQuote.DQL_LeaseType.Contains(LeasePaymentOption[i].LeaseType) && CommonClass_DetailQuote.DQ_Frequency.Contains(LeasePaymentOption[i].PaymentFrequency))
                                {
                                    DQ_LeasePaymentOption.Add(LeasePaymentOption[i]);
                                }
                            }
                            // Saved only after the loop, so an exception during translation leaves
                            // the id null.
                            CommonClass_DetailQuote.DQ_DetailQuoteId = response.GetDetailedPricingResponseDetail.PricingRequestId;

                            return DQ_LeasePaymentOption;

                        }

                        catch (Exception ex)
                        {
                            AppLoggerDroid.TrackErrorWithException(Android.App.Application.Context, ex);
                            return null;
                        }


                    }
                }

            }
            catch (Exception ex)
            {
                AppLoggerDroid.TrackErrorWithException(Android.App.Application.Context, ex);
            }
            // Reached when the response has no options, or after the outer catch has logged an
            // error.
            return null;
        }

        /// <summary>
        ///  Saves returned All quotes options in List variable
        /// </summary>
        /// <param name="response"></param>
        /// <returns>List<LeasePaymentOptions></returns>
        public List<LeasePaymentOptions> GetLeasePaymentOption_QQ(QuickQuoteResponse response)
        {
            // The quick-quote version of the reader. It filters on lease type and lease term
            // rather than frequency, copies only four fields of each kept option into new objects,
            // and stores the result in the static Quotes list. It returns null when there are no
            // options or when a step fails.
            try
            {
                // Cleared first so that it is set only when parsing succeeds.
                CommonClass.QuickQuoteId = null;
                if (response.GetIndicativePricingPartnerResponseDetail != null && response.GetIndicativePricingPartnerResponseDetail.LeasePaymentOptions != null &&
                   response.GetIndicativePricingPartnerResponseDetail.LeasePaymentOptions.Count > 0)
                {
                    List<LeasePaymentOptions> LeasePaymentOption = response.GetIndicativePricingPartnerResponseDetail.LeasePaymentOptions;
                    if (LeasePaymentOption != null && LeasePaymentOption.Count > 0)
                    {

                        // Replaces the shared static list. If an exception happens inside the
                        // loop, Quotes keeps the options added before it, even though this method
                        // returns null.
                        Quotes = new List<LeasePaymentOptions>();
                        Quotes.Clear();
                        try
                        {
                            for (int i = 0; i < LeasePaymentOption.Count; i++)
                            {
                                LeasePaymentOption[i].LeaseType = LeasePaymentOption[i].LeaseType.Replace(FL, Finance);
                                LeasePaymentOption[i].LeaseType = LeasePaymentOption[i].LeaseType.Replace(SUB, Subscription);
                                LeasePaymentOption[i].PaymentFrequency = LeasePaymentOption[i].PaymentFrequency.Replace(MON, Monthly);
                                LeasePaymentOption[i].PaymentFrequency = LeasePaymentOption[i].PaymentFrequency.Replace(QUA, Quarterly);

                                // For example, with selected types {Finance} and terms {"24"}, a
                                // Finance/36 option is skipped and a Finance/24 option is kept.
                                if (CommonClass.leaseType.Contains(LeasePaymentOption[i].LeaseType) && CommonClass.leaseTerm.Contains(LeasePaymentOption[i].LeaseTerm))
                                {
                                    // Copies of the kept options, so later changes to Quotes
                                    // entries do not touch the response objects. Fields other than
                                    // these four are not carried over.
                                    Quotes.Add(new LeasePaymentOptions
                                    {
                                        LeaseTerm = LeasePaymentOption[i].LeaseTerm,
                                        LeaseType = LeasePaymentOption[i].LeaseType,
                                        AmountIncUplift = LeasePaymentOption[i].AmountIncUplift,
                                        PaymentFrequency = LeasePaymentOption[i].PaymentFrequency
                                    });
                                }

                            }
                            // Set only after every option has been processed without error.
                            CommonClass.QuickQuoteId = response.GetIndicativePricingPartnerResponseDetail.PricingRequestId;
                            return Quotes;
                        }

                        catch (Exception e)
                        {
                            AppLoggerDroid.TrackErrorWithException(Android.App.Application.Context, e);
                            return null;
                        }


                    }
                }

            }
            catch (Exception ex)
            {
                AppLoggerDroid.TrackErrorWithException(Android.App.Application.Context, ex);
            }
            return null;
        }

        /// <summary>
        /// Generates PDF
        /// </summary>
        /// <param name="FirmQuoteId"></param>
        /// <param name="AppId"></param>
        /// <param name="QuickQuoteId"></param>
        /// <param name="DetailQuoteID"></param>
        /// <param name="transactionDetail"></param>
        /// <param name="sourceEntryPerson"></param>
        /// <param name="ApiName"></param>
        /// <returns>CreatePDFResponse</returns>
        public async Task<CreatePDFResponse> GetCreatePDFResponse(long FirmQuoteId, long AppId, long QuickQuoteId, long DetailQuoteID, 
            TransactionDetail transactionDetail, SourceEntryPerson sourceEntryPerson, string ApiName)
        {
            // Builds a PDF request from the four ids and awaits the quick-quote service with the
            // device cookies for the PDF endpoint. It returns the service's response, or null
            // after logging any exception.
            QuickQuoteService quickQuoteService = new QuickQuoteService();
            CreatePDFRequest createPDFRequest = new CreatePDFRequest();
            try
            {
                // The timer is reset before the request goes out; CreatePDF relies on this through
                // its call to this method.
                UtilMethods.ResetTimer(Android.App.Application.Context);

                createPDFRequest = new CreatePDFRequest
                {
                    TransactionDetail = transactionDetail,
                    SourceEntryPerson = sourceEntryPerson,
                    DocumentRequest = new DocumentRequest { FirmQuoteId = FirmQuoteId, AppId = AppId, QuickQuoteId = QuickQuoteId, DetailedQuoteId = DetailQuoteID }
                };
                // The payload is logged under the caller's ApiName, so each screen's PDF requests
                // can be told apart.
                AppLoggerDroid.ServicePayload(ApiName, createPDFRequest, Android.App.Application.Context);

                System.Uri uri = new System.Uri(SellaRen.CreatePDFUri);
                // Cookies are taken for this exact URI, so the service call carries the session
                // the device already holds for that host.
                CookieContainer container = UtilMethods.GetCookiesFromDevice(uri);

                CreatePDFResponse response = await quickQuoteService.CreatePDF(createPDFRequest, container);
                return response;
            }
            catch (Exception ex)
            {
                AppLoggerDroid.TrackErrorWithException(Android.App.Application.Context, ex);
                return null;
            }
        }

        /// <summary>
        /// Download PDF
        /// </summary>
        /// <param name="createPDFResponse"></param>
        /// <param name="context"></param>
        public void DownloadPDF(CreatePDFResponse createPDFResponse, Context context)
        {
            // Saves the returned file bytes to the external storage root and asks Android to open
            // them with a PDF viewer of the user's choice. Errors, including a null response, are
            // logged and not thrown.
            try
            {
                // Nothing is written or opened when the response carries no file.
                if (createPDFResponse.FileDetails != null)
                {
                    byte[] bytes;
                    string filename;
                    string sdCardWritePath;

                    bytes = createPDFResponse.FileDetails.FileContent;
                    // Path.GetFileName keeps only the last part of the server's name, so the file
                    // always lands directly in the storage root.
                    filename = Path.GetFileName(createPDFResponse.FileDetails.FileName);

                    #region From external storage
                    sdCardWritePath = Android.OS.Environment.ExternalStorageDirectory.AbsolutePath;
                    string destinationFile = sdCardWritePath + "/" + filename;
                    // File.WriteAllBytes overwrites any existing file of the same name, so
                    // repeated downloads of one quote replace the earlier copy.
                    File.WriteAllBytes(destinationFile, bytes);

                    Java.IO.File savefile = new Java.IO.File(destinationFile);
                    // Made readable so that the viewer app started below can open the file through
                    // its file URI.
                    savefile.SetReadable(true);
                    var uri = Android.Net.Uri.FromFile(savefile);

                    var fileExtension = MimeTypeMap.GetFileExtensionFromUrl(Android.Net.Uri.FromFile(savefile).ToString());
                    var mimeType = MimeTypeMap.Singleton.GetMimeTypeFromExtension(fileExtension);

                    var intent = new Intent(Intent.ActionView);
                    // NewTask is needed because the context passed in may not be an Activity, and
                    // starting an activity from a non-Activity context requires this flag.
                    intent.AddFlags(ActivityFlags.NewTask);
                    intent.AddFlags(ActivityFlags.GrantReadUriPermission);
                    // The type is set explicitly to PDF for the view intent.
                    intent.SetDataAndType(uri, "application/pdf");

                    // A chooser lets the user pick the viewer app each time.
                    var chooserIntent = Intent.CreateChooser(intent, "Open File");
                    context.StartActivity(chooserIntent);
                    #endregion
                }
            }
            catch (Exception ex)
            {
                AppLoggerDroid.TrackErrorWithException(Android.App.Application.Context, ex);
            }
        }

        /// <summary>
        /// To show final amount on pricing page
        /// </summary>
        /// <param name="text_tfa_val"></param>
        /// <returns>decimal</returns>
		public decimal FinalAmount(Android.Widget.TextView text_tfa_val)
        {
            // Reads the total shown in the text view, strips the currency symbol and converts the
            // rest to a decimal. It returns 0 for empty text, and also when conversion throws,
            // after logging the error.
            string FinalAmount = "";
            decimal totalVal = 0;
            try
            {
                string symbol = UtilMethods.GetCountryBasedCurrencySymbol();

                if (!string.IsNullOrEmpty(symbol))
                {
                    // For example, with symbol "$" and text "$1250", the value becomes "1250".
                    // When the view is empty, "0" is used.
                    FinalAmount = string.IsNullOrEmpty(text_tfa_val.Text) ? "0" : FinalAmount = text_tfa_val.Text.Replace(UtilMethods.GetCountryBasedCurrencySymbol(), "");
                }
                else
                {
                    // With no symbol for the country, the text is passed on unchanged to the
                    // culture-aware conversion.
                    FinalAmount = string.IsNullOrEmpty(text_tfa_val.Text) ? "0" : FinalAmount = text_tfa_val.Text;
                }

                // The number format is handled by UtilMethods.Convert_ToDecimalComma_CultureValue,
                // so the separators in the field must suit that method.
                totalVal = string.IsNullOrEmpty(FinalAmount) ? 0 : UtilMethods.Convert_ToDecimalComma_CultureValue(FinalAmount);
            }
            catch (Exception ex)
            {
                AppLoggerDroid.TrackErrorWithException(Android.App.Application.Context, ex);
            }
            return totalVal;
        }


        /// <summary>
        /// Converts Product category list to list: required for Get all detailed pricing API request
        /// </summary>
        /// <param name="addProductDetails"></param>
        /// <returns>List<ProductCategoryList></returns>
        public List<ProductCategoryList> ProductCategoryLists(List<AddProductDetails> addProductDetails)
        {
            // Maps each added product to a pricing category row, keeping its title, group code,
            // price and quantity. The manufacturer fields are left empty. It returns null if any
            // entry fails.
            List<ProductCategoryList> productCategoryLists = new List<ProductCategoryList>();
            try
            {
                // The global product list is cleared here and filled again only when
                // GetDetailedPricing builds a request.
                CommonClass_DetailQuote.DQ_ProductCategoryList = null;
                // A null input list throws at this point, and the catch turns that into null.
                foreach (var result in addProductDetails)
                {
                    productCategoryLists.Add(new ProductCategoryList
                    {
                        Item = result.Title,
                        PCTCategory = result.ProductGroupCode,
                        ProductManufacturer = "",
                        ManufacturerProductLine = "",
                        ManufacturerPartNumber = "",
                        UnitPrice = string.IsNullOrEmpty(result.Price) ? 0 : Convert.ToDecimal(result.Price),
                        Quantity = string.IsNullOrEmpty(result.Quantity) ? 0 : Convert.ToDecimal(result.Quantity)
                    });

                }
                return productCategoryLists;
            }
            catch (Exception ex)
            {
                AppLoggerDroid.TrackErrorWithException(Android.App.Application.Context, ex);
                return null;
            }

        }

        public async Task<bool> CreatePDF(Context ctx, string TAG, string FragmentName, long FirmQuoteId, long AppId, long QuickQuoteId,
            long DetailQuoteID, TransactionDetail transactionDetail, SourceEntryPerson sourceEntryPerson, string ApiName)
        {

            // Requests the PDF, opens it on success, and shows at most one error dialog. It
            // returns true only when the service reports success and the download step was
            // reached.
            string ErrorMessage = "";
            bool Downloadsuccess = false;
            try
            {
                CreatePDFResponse createPDFResponse = await GetCreatePDFResponse(FirmQuoteId, AppId, QuickQuoteId, DetailQuoteID,
            transactionDetail, sourceEntryPerson, ApiName);

                // A null response means GetCreatePDFResponse caught an exception, so a generic
                // server-error message is shown.
                if (createPDFResponse != null)
                {
                    if (createPDFResponse.TransactionResult.ResultSuccess)
                    {
                        // The analytics event is logged before the download. DownloadPDF catches
                        // its own errors, so true is returned even if the file could not be
                        // written or opened.
                        AppLoggerDroid.GetEvent(ctx, TAG, FragmentName);
                        DownloadPDF(createPDFResponse, ctx);
                        Downloadsuccess = true;
                    }
                    else
                    {
                        // When the service reports failure but gives no validation text, no dialog
                        // is shown and false is returned.
                        string ValidationMessage = UtilMethods.GetValidationText_ErrorMessages(ctx, createPDFResponse.TransactionResult);
                        if (!string.IsNullOrEmpty(ValidationMessage))
                        {
                            ErrorMessage = ValidationMessage;
                            Downloadsuccess = false;
                        }
                    }
                }
                else
                {
                    ErrorMessage = UtilMethods.GetLocalizationString(ctx.Resources.GetString(Resource.String.msg_title_error), ctx.Resources.GetString(Resource.String.server_error));
                }
            }
            catch (Exception e)
            {
                // A missing TransactionResult or any other exception ends up here, and its raw
                // message is shown to the user.
                ErrorMessage = e.Message;
                AppLoggerDroid.TrackErrorWithException(ctx, e);
            }
            // All paths share this one dialog, so the user sees only one error per call.
            if (!string.IsNullOrEmpty(ErrorMessage))
            {
                commonErrorMessages.ShowErrorAlertDialog(ctx, ErrorMessage, false);
            }
            return Downloadsuccess; ;
        }

        /// <summary>
        /// Resets error on controls
        /// </summary>
        /// <param name="etArray"></param>
        /// <param name="ctx"></param>
        public void ClearError(Android.Widget.EditText[] etArray, Context ctx)
        {
            // Clears the error text on each field and restores its normal border. A null array, or
            // a null entry, is logged, and any fields after a null entry are left as they were.
            try
            {
                for (int i = 0; i < etArray.Length; i++)
                {
                    Android.Widget.EditText et = etArray[i];
                    et.Error = null;
                    et.SetBackgroundResource(Resource.Drawable.EditText_Border);
                }
            }
            catch (Exception e)
            {
                AppLoggerDroid.TrackErrorWithException(ctx, e);
            }
        }

        public void GetButtonStringArray()
        {
            // Reads every label and code from the application resources, so the strings follow the
            // device language at the time this runs. Any code that translates with them must see
            // the same language the server's values were built for.
            try
            {
                Subscription = Android.App.Application.Context.Resources.GetString(Resource.String.Subscription);
                FIN = Android.App.Application.Context.Resources.GetString(Resource.String.Subscription_val);
                FMV = Android.App.Application.Context.Resources.GetString(Resource.String.FMV);
                MON = Android.App.Application.Context.Resources.GetString(Resource.String.MON);
                QUA = Android.App.Application.Context.Resources.GetString(Resource.String.QUA);
                Finance = Android.App.Application.Context.Resources.GetString(Resource.String.Finance);

                FL = Android.App.Application.Context.Resources.GetString(Resource.String.FL);
                SUB = Android.App.Application.Context.Resources.GetString(Resource.String.SUB);

                Monthly = Android.App.Application.Context.Resources.GetString(Resource.String.Monthly);
                Quarterly = Android.App.Application.Context.Resources.GetString(Resource.String.Quarterly);
                ALL = Android.App.Application.Context.Resources.GetString(Resource.String.all);
                Detail_Quote = Android.App.Application.Context.Resources.GetString(Resource.String.txt_detail_quote);

            }
            catch (Exception ex)
            {
                AppLoggerDroid.TrackErrorWithException(Android.App.Application.Context, ex);
            }
        }

        public async Task<FirmQuoteProductResponse> Returnresponse(TransactionDetail transactionDetail, SourceEntryPerson sourceEntryPerson, string countrycode, Context ctx, string ApiName)
        {
            // Requests the firm-quote product list for a country, with an empty user name and the
            // device cookies for that endpoint. It returns the service's response, or null after
            // logging an exception.
            try
            {
                UtilMethods.ResetTimer(ctx);
                List<ProductListDetail> ProductCategoryList = new List<ProductListDetail>();
                FirmQuoteService firmQService = new FirmQuoteService();
                FirmQuoteProductRequest firmQuoteProductRequest = new FirmQuoteProductRequest
                {
                    TransactionDetail = transactionDetail,
                    UserName = "",
                    CountryCodeIso2 = countrycode,
                    SourceEntryPerson = sourceEntryPerson
                };
                AppLoggerDroid.ServicePayload(ApiName, firmQuoteProductRequest, ctx);

                System.Uri uri = new System.Uri(SellaRen.firmquoteProductListUri);
                CookieContainer container = UtilMethods.GetCookiesFromDevice(uri);

                // The new object is replaced at once by the awaited result, so a null from the
                // service comes back as null.
                FirmQuoteProductResponse res = new FirmQuoteProductResponse();
                res = await firmQService.GetProducts(firmQuoteProductRequest, container);
                return res;
            }
            catch (Exception ex)
            {
                AppLoggerDroid.TrackErrorWithException(ctx, ex);
                return null;
            }
        }

        /// <summary>
        /// Deletes quote
        /// </summary>
        /// <param name="transactionDetail"></param>
        /// <param name="sourceEntryPerson"></param>
        /// <param name="creditAppNumber"></param>
        /// <param name="QuoteID"></param>
        /// <param name="ctx"></param>
        /// <param name="ApiName"></param>
        /// <returns>DeleteSavedFirmQuoteResponse</returns>
        public async Task<DeleteSavedFirmQuoteResponse> DeleteQuote(TransactionDetail transactionDetail, SourceEntryPerson sourceEntryPerson, long creditAppNumber, long QuoteID, Context ctx, string ApiName)
        {
            // Sends a delete for one saved firm quote, identified by credit application id and
            // quote number. It returns the service's response, or null after logging an exception.
            try
            {
                DeleteSavedFirmQuoteRequest deleteSavedFirmQuoteRequest = new DeleteSavedFirmQuoteRequest();
                UtilMethods.ResetTimer(ctx);
                deleteSavedFirmQuoteRequest = new DeleteSavedFirmQuoteRequest
                {
                    TransactionDetail = transactionDetail,
                    SourceEntryPerson = sourceEntryPerson,
                    CreditApplicationID = creditAppNumber,
                    QuoteNumber = QuoteID
                };

                AppLoggerDroid.ServicePayload(ApiName, deleteSavedFirmQuoteRequest, ctx);

                // This container is replaced by the device cookies for the delete endpoint before
                // it is used.
                CookieContainer container = new CookieContainer();

                System.Uri uri = new System.Uri(SellaRen.DeleteSavedFirmQuoteUri);
                container = UtilMethods.GetCookiesFromDevice(uri);

                FirmQuoteService firmService = new FirmQuoteService();
                DeleteSavedFirmQuoteResponse response = await firmService.DeleteSavedFirmQuote(deleteSavedFirmQuoteRequest, container);

                return response;
            }
            catch (Exception ex)
            {
                AppLoggerDroid.TrackErrorWithException(ctx, ex);
                return null;
            }
        }

        /// <summary>
        /// saves DQQ quote into separate list
        /// </summary>
        /// <param name="transactionDetail"></param>
        /// <param name="sourceEntryPerson"></param>
        /// <param name="ctx"></param>
        /// <returns>List<SaveQuoteLeasePaymentOption></returns>
        public async Task<List<SaveQuoteLeasePaymentOption>> GetSaveQuote(TransactionDetail transactionDetail, SourceEntryPerson sourceEntryPerson, Context ctx)
        {
            // Fetches saved quotes and turns the detail-quote (DQQ) entries into summary rows,
            // newest first. It returns the rows on success; in every other case it returns null,
            // and it shows a dialog except when an exception was caught.
            CommonClass_DetailQuote.saveQuoteLease = null;
            string ErrorMessage = "";
            try
            {
                RetrieveIndicativeQuotesPricingRequestDetail retrieveIndicativeQuotesPricingRequestDetail = new RetrieveIndicativeQuotesPricingRequestDetail();
                // QuoteID 0 and empty From/To dates are the values this request always sends.
                SavingQuotesRequest savingQuoteRequest = new SavingQuotesRequest
                {
                    TransactionDetail = transactionDetail,
                    RetrieveIndicativeQuotesPricingRequestDetail = new RetrieveIndicativeQuotesPricingRequestDetail
                    {
                        SourceEntryPerson = sourceEntryPerson,
                        QuoteRequest = new QuoteRequest { QuoteID = 0 },
                        FromDate = "",
                        ToDate = ""
                    }

                };

                AppLoggerDroid.ServicePayload(ctx.Resources.GetString(Resource.String.get_saved_quotes_api), savingQuoteRequest, ctx);

                UtilMethods.ResetTimer(ctx);
                System.Uri uri = new System.Uri(SellaRen.savingQuoteUri);
                CookieContainer container = UtilMethods.GetCookiesFromDevice(uri);

                SavingQuotesResponse response = await detailQuoteService.GetSavedDetailQuotes(savingQuoteRequest, container);
                List<SaveQuoteLeasePaymentOption> saveQuoteLeasePaymentOptions = new List<SaveQuoteLeasePaymentOption>();

                if (response != null)
                {
                    if (response.TransactionResult.ResultSuccess)
                    {
                        if (response.GetIndicativeQuoteListResponseDetails != null && response.GetIndicativeQuoteListResponseDetails.Count > 0)
                        {
                            // Keeps only entries of type "DQQ" and drops any whose customer name
                            // contains "ApplyForCredit" or "Apply For Credit", ignoring case.
                            List<GetIndicativeQuoteListResponseDetail> savedDQQQuote = response.GetIndicativeQuoteListResponseDetails.Where(p => p.QuoteType == "DQQ" &&
                            !p.CustomerName.CaseInsensitiveContains("ApplyForCredit", StringComparison.InvariantCultureIgnoreCase) && !p.CustomerName.CaseInsensitiveContains("Apply For Credit", StringComparison.InvariantCultureIgnoreCase)).ToList();

                            if (savedDQQQuote != null && savedDQQQuote.Count > 0)
                            {
                                // Sorted by modified date ascending and then reversed, so the
                                // newest quote comes first; for example, dates 1, 3 and 2 end up
                                // as 3, 2, 1.
                                savedDQQQuote.Sort(delegate (GetIndicativeQuoteListResponseDetail a, GetIndicativeQuoteListResponseDetail b)
                                {
                                    return a.QuoteModifiedDate.CompareTo(b.QuoteModifiedDate);
                                });
                                savedDQQQuote.Reverse();

                                for (int i = 0; i < savedDQQQuote.Count; i++)
                                {
                                    DetailedPricingLeasePaymentOptionType detailedPricingLeasePaymentOptionType = new DetailedPricingLeasePaymentOptionType();
                                    SaveQuoteLeasePaymentOption saveQuoteLeasePaymentOption = new SaveQuoteLeasePaymentOption();
                                    List<string> LeaseType = new List<string>();
                                    List<string> LeaseTerm = new List<string>();
                                    List<string> PaymentFrequency = new List<string>();

                                    saveQuoteLeasePaymentOption.QuoteID = savedDQQQuote[i].QuoteID;
                                    saveQuoteLeasePaymentOption.CustomerName = savedDQQQuote[i].CustomerName;
                                    saveQuoteLeasePaymentOption.DealAmount = savedDQQQuote[i].DealAmount;
                                    saveQuoteLeasePaymentOption.PartnerCreated = savedDQQQuote[i].PartnerCreated;
                                    // "/" in a .NET format string is the culture's date separator,
                                    // so some cultures produce '-'. The Replace turns those into
                                    // '/', giving for example "05/03/2024".
                                    saveQuoteLeasePaymentOption.QuoteCreationDate = savedDQQQuote[i].QuoteModifiedDate.ToString("dd/MM/yyyy").Replace('-', '/');

                                    // A null GetDetailedPricingQuoteDetails throws here. The catch
                                    // logs it and null is returned without a dialog.
                                    if (savedDQQQuote[i].GetDetailedPricingQuoteDetails.LeasePaymentOptions != null && savedDQQQuote[i].GetDetailedPricingQuoteDetails.LeasePaymentOptions.Count > 0)
                                    {
                                        for (int x = 0; x < savedDQQQuote[i].GetDetailedPricingQuoteDetails.LeasePaymentOptions.Count; x++)
                                        {
                                            detailedPricingLeasePaymentOptionType = savedDQQQuote[i].GetDetailedPricingQuoteDetails.LeasePaymentOptions[x];
                                            // Each code is translated back to its display name;
                                            // null or empty values are kept as they are.
                                            LeaseType.Add(string.IsNullOrEmpty(detailedPricingLeasePaymentOptionType.LeaseType) ? detailedPricingLeasePaymentOptionType.LeaseType : detailedPricingLeasePaymentOptionType.LeaseType.Replace(FL, Finance).Replace(SUB, Subscription));
                                            // Month suffixes are stripped from the terms; for
                                            // example, "36M" becomes "36".
                                            LeaseTerm.Add(string.IsNullOrEmpty(detailedPricingLeasePaymentOptionType.LeaseTerm) ? detailedPricingLeasePaymentOptionType.LeaseTerm : detailedPricingLeasePaymentOptionType.LeaseTerm.Replace("M", string.Empty));
                                            PaymentFrequency.Add(string.IsNullOrEmpty(detailedPricingLeasePaymentOptionType.PaymentFrequency) ? detailedPricingLeasePaymentOptionType.PaymentFrequency : detailedPricingLeasePaymentOptionType.PaymentFrequency.Replace(MON, Monthly).Replace(QUA, Quarterly));
                                        }

                                        // Duplicates are removed before joining; for example,
                                        // options Finance/12, Finance/24 and Subscription/12 give
                                        // types "Finance, Subscription" and terms "12, 24".
                                        saveQuoteLeasePaymentOption.LeaseType = string.Join(", ", LeaseType.Distinct());
                                        saveQuoteLeasePaymentOption.LeaseTerm = string.Join(", ", LeaseTerm.Distinct());
                                        saveQuoteLeasePaymentOption.PaymentFrequency = string.Join(", ", PaymentFrequency.Distinct());

                                        // The commission is derived from the joined lease-type
                                        // text and the quote's three margins, so it must run after
                                        // LeaseType is set above.
                                        saveQuoteLeasePaymentOption.Commission = UtilMethods.GetCommission(saveQuoteLeasePaymentOption.LeaseType, savedDQQQuote[i].FairMarketValueMargin, savedDQQQuote[i].FinanceMargin, savedDQQQuote[i].SubscriptionMargin, ctx);
                                    }

                                    // Rows with no products get an empty list, never null.
                                    List<SingleProduct> assetDetails = new List<SingleProduct>();
                                    if (savedDQQQuote[i].GetDetailedPricingQuoteDetails.ProductCategoryList != null && savedDQQQuote[i].GetDetailedPricingQuoteDetails.ProductCategoryList.Count > 0)
                                    {
                                        for (int x = 0; x < savedDQQQuote[i].GetDetailedPricingQuoteDetails.ProductCategoryList.Count; x++)
                                        {
                                            assetDetails.Add(savedDQQQuote[i].GetDetailedPricingQuoteDetails.ProductCategoryList[x]);
                                        }
                                    }
                                    saveQuoteLeasePaymentOption.SingleProduct = assetDetails;

                                    saveQuoteLeasePaymentOptions.Add(saveQuoteLeasePaymentOption);
                                }
                                return saveQuoteLeasePaymentOptions;
                            }
                            else
                            {
                                // Every saved entry was filtered out, so an informative no-data
                                // message is shown.
                                ErrorMessage = UtilMethods.GetLocalizationString(ctx.Resources.GetString(Resource.String.dlg_title_informative), ctx.Resources.GetString(Resource.String.ERR_NO_DATA));
                            }
                        }
                        else
                        {
                            ErrorMessage = UtilMethods.GetLocalizationString(ctx.Resources.GetString(Resource.String.dlg_title_informative), ctx.Resources.GetString(Resource.String.ERR_NO_DATA));
                        }
                    }
                    else
                    {
                        // A failed result with no validation text leaves ErrorMessage empty, so no
                        // dialog is shown.
                        string ValidationMessage = UtilMethods.GetValidationText_ErrorMessages(ctx, response.TransactionResult);
                        if (!string.IsNullOrEmpty(ValidationMessage))
                        {
                            ErrorMessage = ValidationMessage;
                        }
                    }
                }
                else
                {
                    // A null response is reported as a server error.
                    ErrorMessage = UtilMethods.GetLocalizationString(ctx.Resources.GetString(Resource.String.msg_title_error), ctx.Resources.GetString(Resource.String.server_error));
                }


            }
            catch (Exception ex)
            {
                AppLoggerDroid.TrackErrorWithException(ctx, ex);
            }
            if (!string.IsNullOrEmpty(ErrorMessage))
            {
                commonErrorMessages.ShowErrorAlertDialog(ctx, ErrorMessage, false);
            }
            // Reached on every path except success, so callers get null and any dialog has already
            // been shown.
            return null;

        }


        #endregion
    }

}
