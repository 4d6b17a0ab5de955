// Stands in for the app's REST services and its sign-in service, which cannot be reached from here:
// this is the data those services keep (users, partners, customers, products, deals, quotes, files,
// mail, monitoring entries), in memory, starting from data.json. Dates in data.json are given in
// days relative to the start, so the data is always current.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using FastPass.Models;
using Newtonsoft.Json;

namespace FastPass.Gateway
{
    public class GatewayUser
    {
        public string UserName { get; set; }
        public string Password { get; set; }
        /// <summary>
        /// Key of GatewayState.Configurations.
        /// </summary>
        public string Configuration { get; set; }
        /// <summary>
        /// Null for a user the sign-in service knows but the portal does not (a zero-level user).
        /// </summary>
        public UserProfile UserProfile { get; set; }
    }

    public class GatewayCustomer
    {
        public string CustomerID { get; set; }
        public string CustomerName { get; set; }
        public string UID { get; set; }
        public int DNBNumber { get; set; }
        public CustomerAddress Address { get; set; }
        public List<CustomerContact> Contacts { get; set; } = new List<CustomerContact>();
    }

    /// <summary>
    /// A message of GetMessages, shown from StartDay to EndDay (days from today).
    /// </summary>
    public class Notice
    {
        public long LabelID { get; set; }
        public string MessageType { get; set; }
        public string MessageText { get; set; }
        public double StartDay { get; set; }
        public double EndDay { get; set; }
        public DateTime Start { get; set; }
        public DateTime End { get; set; }
    }

    public class Deal
    {
        public int ApplicationRef { get; set; }
        public int RequestId { get; set; }
        public string Owner { get; set; }
        public string PartnerId { get; set; }
        public string PartnerName { get; set; }
        public string PartnerRepID { get; set; }
        public string CustomerID { get; set; }
        public string CustomerName { get; set; }
        public string Status { get; set; }
        public double UpdatedDaysAgo { get; set; }
        /// <summary>
        /// UTC.
        /// </summary>
        public DateTime Updated { get; set; }
        public decimal RequestedDealAmount { get; set; }
        public string Currency { get; set; }
        public decimal ApprovedAmount { get; set; }
        public string DecisionCode { get; set; }
        public string DecisionDescription { get; set; }
        public bool FinalDecision { get; set; }
        public decimal DefaultCommission { get; set; }
        /// <summary>
        /// The documents the credit decision still waits for.
        /// </summary>
        public List<CreditApplDocDetailType> DocumentsNeeded { get; set; } = new List<CreditApplDocDetailType>();
        public ConditionDetailsType Conditions { get; set; } = new ConditionDetailsType();
        public List<FileDetailType> Files { get; set; } = new List<FileDetailType>();
    }

    /// <summary>
    /// A priced quote: "QQ" quick, "DQQ" detail, "FQ" firm (one payment option per firm quote).
    /// Saved quotes are listed by GetIndicativeQuoteList; every quote can be printed.
    /// </summary>
    public class Quote
    {
        public int Id { get; set; }
        public string Owner { get; set; }
        public string Kind { get; set; }
        public bool Saved { get; set; }
        public int ApplicationRef { get; set; }
        public bool Accepted { get; set; }
        public CustomerSignatoryApprover Signer { get; set; }
        public DateTime Created { get; set; }
        public DateTime Modified { get; set; }
        public string CustomerName { get; set; }
        public string Description { get; set; }
        public string Country { get; set; }
        public string Currency { get; set; }
        public decimal HardwareAmount { get; set; }
        public decimal PrinterAmount { get; set; }
        public decimal SoftwareAmount { get; set; }
        public decimal Total { get; set; }
        public decimal FairMarketValueMargin { get; set; }
        public decimal FinanceMargin { get; set; }
        public decimal SubscriptionMargin { get; set; }
        public List<ProductCategoryList> Products { get; set; } = new List<ProductCategoryList>();
        public List<LeasePaymentOptions> Options { get; set; } = new List<LeasePaymentOptions>();
        public LeasePaymentOption Firm { get; set; }
    }

    public class Mail
    {
        public string From { get; set; }
        public string ToEmail { get; set; }
        public string Subject { get; set; }
        public string Body { get; set; }
        public DateTime Sent { get; set; }
    }

    public class MonitoringEntry
    {
        public string Path { get; set; }
        public string Key { get; set; }
        public string Json { get; set; }
    }

    /// <summary>
    /// A lease type the pricing knows: its code (as the app sends it), yearly rate, residual value
    /// left at the end (fair market value leases) and which margin of the request applies to it
    /// ("FairMarketValue", "Finance" or "Subscription").
    /// </summary>
    public class LeaseTypeRate
    {
        public string Code { get; set; }
        public decimal AnnualRatePercent { get; set; }
        public decimal ResidualPercent { get; set; }
        public string Margin { get; set; }
    }

    /// <summary>
    /// A payment frequency code: payments a year and whether they fall due at the start of each
    /// period. A code standing for several frequencies lists them in Means.
    /// </summary>
    public class FrequencyCode
    {
        public string Code { get; set; }
        public int PeriodsPerYear { get; set; }
        public bool Advance { get; set; }
        public List<string> Means { get; set; }
    }

    /// <summary>
    /// How a credit request is decided from its amount, and the labels that go with each outcome.
    /// </summary>
    public class CreditRules
    {
        public decimal ApproveUpTo { get; set; }
        public decimal DeclineAbove { get; set; }
        public Outcome Approved { get; set; }
        public Outcome MoreInfo { get; set; }
        public Outcome Declined { get; set; }
        public List<string> DocumentsRequested { get; set; } = new List<string>();
    }

    public class Outcome
    {
        public string Status { get; set; }
        public string Code { get; set; }
        public string Description { get; set; }
    }

    public class GatewayState
    {
        public List<GatewayUser> Users { get; set; } = new List<GatewayUser>();
        /// <summary>
        /// Configuration of each kind of user (UserProfile is the user's own).
        /// </summary>
        public Dictionary<string, ConfigurationDataset> Configurations { get; set; } = new Dictionary<string, ConfigurationDataset>();
        public List<PartnerDetail> Partners { get; set; } = new List<PartnerDetail>();
        public List<GatewayCustomer> Customers { get; set; } = new List<GatewayCustomer>();
        public Dictionary<string, List<ProductListDetail>> Products { get; set; } = new Dictionary<string, List<ProductListDetail>>();
        public Dictionary<string, List<StateList>> States { get; set; } = new Dictionary<string, List<StateList>>();
        /// <summary>
        /// Regular expression of a postal code, by country.
        /// </summary>
        public Dictionary<string, string> PostalCodes { get; set; } = new Dictionary<string, string>();
        public List<Notice> Notices { get; set; } = new List<Notice>();
        public List<LeaseTypeRate> LeaseTypes { get; set; } = new List<LeaseTypeRate>();
        public List<FrequencyCode> Frequencies { get; set; } = new List<FrequencyCode>();
        public decimal DefaultAnnualRatePercent { get; set; }
        /// <summary>
        /// The next action shown for each deal status.
        /// </summary>
        public Dictionary<string, string> NextActions { get; set; } = new Dictionary<string, string>();
        public CreditRules Credit { get; set; } = new CreditRules();
        /// <summary>
        /// Deal statuses that firm quotes, uploads and acceptances move a deal to.
        /// </summary>
        public string StatusMoreInfoProvided { get; set; }
        public string StatusFirmQuote { get; set; }
        public string StatusLeaseDocs { get; set; }
        /// <summary>
        /// ReadyForCDSAcceptance of a firm quote for a deal without an OtherCondition (accepted at
        /// once), and for one with it (the app asks for the signer first).
        /// </summary>
        public string ReadyForAcceptance { get; set; }
        public string NotReadyForAcceptance { get; set; }
        /// <summary>
        /// SearchType of a customer search by tax or registration id.
        /// </summary>
        public string CustomerSearchByUid { get; set; }
        public List<Deal> Deals { get; set; } = new List<Deal>();
        public List<Quote> Quotes { get; set; } = new List<Quote>();
        public List<Mail> Outbox { get; set; } = new List<Mail>();
        public List<MonitoringEntry> Monitoring { get; set; } = new List<MonitoringEntry>();
        public Dictionary<string, string> Sessions { get; set; } = new Dictionary<string, string>();
        /// <summary>
        /// The next id given to a deal, request, quote or document.
        /// </summary>
        public int NextId { get; set; }

        public static GatewayState Load(string file)
        {
            var state = JsonConvert.DeserializeObject<GatewayState>(File.ReadAllText(file));
            DateTime now = DateTime.UtcNow;
            foreach (var deal in state.Deals)
            {
                deal.Updated = now.AddDays(-deal.UpdatedDaysAgo);
            }
            foreach (var notice in state.Notices)
            {
                notice.Start = DateTime.Today.AddDays(notice.StartDay);
                notice.End = DateTime.Today.AddDays(notice.EndDay);
            }
            foreach (var quote in state.Quotes)
            {
                quote.Created = quote.Modified = now;
            }
            return state;
        }

        public int NewId()
        {
            lock (this)
            {
                return NextId++;
            }
        }

        public GatewayUser SignIn(string userName, string password)
        {
            lock (this)
            {
                return Users.FirstOrDefault(u => string.Equals(u.UserName, userName, StringComparison.OrdinalIgnoreCase) && u.Password == password);
            }
        }

        public string OpenSession(GatewayUser user)
        {
            string token = Guid.NewGuid().ToString("N");
            lock (this)
            {
                Sessions[token] = user.UserName;
            }
            return token;
        }

        public GatewayUser UserOfSession(string token)
        {
            lock (this)
            {
                string name;
                return Sessions.TryGetValue(token, out name) ? Users.First(u => u.UserName == name) : null;
            }
        }

        /// <summary>
        /// Stores a monitoring entry under path and returns its new key.
        /// </summary>
        public string AddMonitoringEntry(string path, string json)
        {
            lock (this)
            {
                string key = "-M" + (Monitoring.Count + 1).ToString("D6");
                Monitoring.Add(new MonitoringEntry { Path = path, Key = key, Json = json });
                return key;
            }
        }

        public List<Deal> DealsOf(string user)
        {
            lock (this)
            {
                return Deals.Where(d => d.Owner == user).ToList();
            }
        }

        public List<Quote> QuotesOf(string user)
        {
            lock (this)
            {
                return Quotes.Where(q => q.Owner == user).ToList();
            }
        }
    }
}
