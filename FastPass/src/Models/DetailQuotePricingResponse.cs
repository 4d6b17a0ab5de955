/*
 * Shapes the detailed-quote pricing response: the transaction detail and result, plus a detail
 * object holding an optional request id and a list of payment options.
 */
using System.Collections.Generic;

namespace FastPass.Models
{
    public class DetailQuotePricingResponse
    {
        public TransactionDetail TransactionDetail { get; set; }

        public TransactionResult TransactionResult { get; set; }

        public GetDetailedPricingResponseDetail_DQ GetDetailedPricingResponseDetail { get; set; }
    }

    public class GetDetailedPricingResponseDetail_DQ
    {
        /// <summary>
        /// Declared nullable, so an absent id reads as null rather than 0.
        /// </summary>
        public decimal? PricingRequestId { get; set; }

        public List<LeasePaymentOption_DQ> LeasePaymentOptions { get; set; }
    }

    /// <summary>
    /// One option in the list, with its lease type, term and frequency as strings and its Amount as
    /// a decimal.
    /// </summary>
    public class LeasePaymentOption_DQ
    {
        public string LeaseType { get; set; }

        public string LeaseTerm { get; set; }

        public string PaymentFrequency { get; set; }

        public decimal Amount { get; set; }
    }
}
