/*
 * Request for previously saved indicative quotes: a transaction header plus a detail holding the
 * requesting person, a quote id and a from/to date range kept as strings.
 */
namespace FastPass.Models
{
    public class SavingQuotesRequest
    {
        public TransactionDetail TransactionDetail { get; set; }
        public RetrieveIndicativeQuotesPricingRequestDetail RetrieveIndicativeQuotesPricingRequestDetail { get; set; }
    }
    public class QuoteRequest
    {
        /// <summary>
        /// This id is a long, while the QuoteID fields in the saved-quotes reply are int.
        /// </summary>
        public long QuoteID { get; set; }

    }
    public class RetrieveIndicativeQuotesPricingRequestDetail
    {
        public SourceEntryPerson SourceEntryPerson { get; set; }
        public QuoteRequest QuoteRequest { get; set; }

        public string FromDate { get; set; }
        public string ToDate { get; set; }

    }

}
