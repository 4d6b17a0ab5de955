/*
 * Request and reply for deleting a saved quote, identified by credit application id and quote
 * number, both of which the reply repeats, plus a repayment factor row pairing lease type, term
 * and frequency with amounts.
 */
namespace FastPass.Models
  {
    public class DeleteSavedFirmQuoteRequest
      {
        public TransactionDetail TransactionDetail
          {
            get; set;
          }

        public SourceEntryPerson SourceEntryPerson
          {
            get; set;
          }

        public long CreditApplicationID
          {
            get; set;
          }

        public long QuoteNumber
          {
            get; set;
          }
      }

    public class DeleteSavedFirmQuoteResponse
      {
        public TransactionDetail TransactionDetail
          {
            get; set;
          }

        public long CreditApplicationID
          {
            get; set;
          }

        public long QuoteNumber
          {
            get; set;
          }

        public TransactionResult TransactionResult
          {
            get; set;
          }
      }

    /// <summary>
    /// Term and frequency are strings while the four amounts are decimal; nothing in the class
    /// keeps Amount, AmountIncUplift, QuoteFactor and FinanceAmount consistent, so each is set on
    /// its own.
    /// </summary>
    public class RepaymentFactor
      { 
        public string LeaseType
          {
            get; set;
          }

        public string LeaseTerm
          {
            get; set;
          }

        public string PaymentFrequency
          {
            get; set;
          }

        public decimal Amount
          {
            get; set;
          }

        public decimal AmountIncUplift
          {
            get; set;
          }

        public decimal QuoteFactor
          {
            get; set;
          }

        public decimal FinanceAmount
          {
            get; set;
          }
      }

  }
