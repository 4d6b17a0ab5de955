/*
 * Indicative pricing reply: an optional pricing request id and a list of lease payment options,
 * each with term, type, frequency and an amount with and without uplift.
 */
using System.Collections.Generic;

namespace FastPass.Models
{
    public class GetIndicativePricingPartnerResponseDetail
    {
        /// <summary>
        /// Nullable, so a missing id stays distinct from zero.
        /// </summary>
        public decimal? PricingRequestId { get; set; }

        public List<LeasePaymentOptions> LeasePaymentOptions { get; set; }

        /// <summary>
        /// Starts with an empty list, so callers can iterate over it even when no options have been
        /// added.
        /// </summary>
        public GetIndicativePricingPartnerResponseDetail()
        {
            LeasePaymentOptions = new List<LeasePaymentOptions>();
        }
    }

    public class LeasePaymentOptions
    {
        public string LeaseTerm { get; set; }
        public string LeaseType { get; set; }
        public string PaymentFrequency { get; set; }
        public decimal Amount { get; set; }
        public decimal AmountIncUplift { get; set; }
    }
}
