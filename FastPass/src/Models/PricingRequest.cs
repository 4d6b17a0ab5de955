/*
 * Pricing inputs: country, state and currency, the offer, a public sector flag, lease term, type
 * and frequency, the deal split into hardware, printer, software and service amounts, margins per
 * product kind, and options for saving the request.
 */
namespace FastPass.Models
{
    public class PricingRequest
    {
        public bool AnonymousQuote { get; set; }
        public string CountryCode { get; set; }
        public string CurrencyCode { get; set; }
        public string StateCode { get; set; }
        public string OfferPromotionId { get; set; }
        public string OfferPromotionDesc { get; set; }
        public bool PublicSectorIndicator { get; set; }
        /// <summary>
        /// Term, type and frequency are free strings, and nothing here restricts their values.
        /// </summary>
        public string LeaseTerm { get; set; }
        public string LeaseType { get; set; }
        public string PaymentFrequency { get; set; }
        /// <summary>
        /// The amounts are decimal, so currency sums carry no binary rounding; for example, 1000.10
        /// plus 250.20 gives exactly 1250.30.
        /// </summary>
        public decimal HardwareAmount { get; set; }
        public decimal PrinterAmount { get; set; }
        public decimal SoftwareAmount { get; set; }
        public decimal ServiceAndOtherAmount { get; set; }
        

        public decimal FinanceMargin { get; set; }
        public decimal HirePurchaseMargin { get; set; }
        public decimal FairMarketValueMargin { get; set; }
        public decimal LoanMargin { get; set; }
        public decimal MPSMargin { get; set; }
        public decimal SubscriptionMargin { get; set; }
        public bool SavePricingRequest { get; set; }
        public string PricingRequestDescription { get; set; }
        public string CustomerName { get; set; }
        public decimal TotalRepaymentAmount { get; set; }
    }
}
