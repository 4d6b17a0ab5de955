/*
 * A plain data holder for pricing inputs. Its margin fields are decimals that read 0 when not set,
 * and its term and type fields are free strings.
 */
using System.Collections.Generic;

namespace FastPass.Models
{
    /// <summary>
    /// Inputs for a firm quote's detailed pricing.
    /// </summary>
    public class PricingRequest1
    {
        public string OfferPromotionId { get; set; }

        public string OfferPromotionDesc { get; set; }

        public bool PublicSectorIndicator { get; set; }

        public string LeaseTerm { get; set; }

        public string LeaseType { get; set; }

        public string PaymentFrequency { get; set; }

        public string ProgramType { get; set; }

        public decimal FinanceMargin { get; set; }

        public decimal HirePurchaseMargin { get; set; }

        public decimal FairMarketValueMargin { get; set; }

        public decimal LoanMargin { get; set; }

        public decimal MPSMargin { get; set; }

        public decimal SubscriptionMargin { get; set; }

        /// <summary>
        /// Null unless it is set. It uses the same Equipment line type as
        /// LeasePaymentOption.EquipmentList.
        /// </summary>
        public List<Equipment> Equipment { get; set; }

        public string Comments { get; set; }
    }
}
