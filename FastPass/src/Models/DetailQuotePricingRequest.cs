/*
 * Defines the detailed-quote pricing request. A transaction detail sits beside a detail object
 * that wraps the submitting person and the pricing parameters in PricingRequest_DQ.
 */
using System.Collections.Generic;

namespace FastPass.Models
{
    public class DetailQuotePricingRequest
    {
        public TransactionDetail TransactionDetail { get; set; }

        public GetDetailedPricingRequestDetail_DQ GetDetailedPricingRequestDetail { get; set; }
    }

    public class PricingRequest_DQ
    {
        public string CountryCode { get; set; }

        public string CurrencyCode { get; set; }

        public string StateCode { get; set; }

        public string OfferPromotionId { get; set; }

        public string OfferPromotionDesc { get; set; }

        public bool PublicSectorIndicator { get; set; }

        /// <summary>
        /// Lease term, lease type and payment frequency are plain strings, the same as the matching
        /// fields of LeasePaymentOption_DQ.
        /// </summary>
        public string LeaseTerm { get; set; }

        public string LeaseType { get; set; }

        public string PaymentFrequency { get; set; }

        /// <summary>
        /// FinanceMargin, FairMarketValueMargin and SubscriptionMargin are decimal. The hire
        /// purchase, loan and MPS margins are int, so those three cannot hold a fraction such as
        /// 2.5.
        /// </summary>
        public decimal FinanceMargin { get; set; }

        public int HirePurchaseMargin { get; set; }

        public decimal FairMarketValueMargin { get; set; }

        public int LoanMargin { get; set; }

        public int MPSMargin { get; set; }

        public decimal SubscriptionMargin { get; set; }

        /// <summary>
        /// No constructor or initializer sets this list, so it stays null until a caller assigns
        /// it.
        /// </summary>
        public List<ProductCategoryList> ProductCategoryList { get; set; }

        public bool SavePricingRequest { get; set; }

        public string PricingRequestDescription { get; set; }

        public string CustomerName { get; set; }

        public string Comments { get; set; }
    }

    /// <summary>
    /// Nests the person and the pricing parameters under one object, which is the type of the
    /// request's GetDetailedPricingRequestDetail property.
    /// </summary>
    public class GetDetailedPricingRequestDetail_DQ
    {
        public SourceEntryPerson SourceEntryPerson { get; set; }

        public PricingRequest_DQ PricingRequest { get; set; }
    }

}
