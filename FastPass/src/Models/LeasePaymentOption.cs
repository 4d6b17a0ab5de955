/*
 * A plain data holder for one option. Its term fields are strings, and its payment amount and
 * margin uplift are decimals.
 */
using System.Collections.Generic;

namespace FastPass.Models
{
    /// <summary>
    /// One priced or saved firm quote option.
    /// </summary>
    public class LeasePaymentOption
    {
        public long CreditApplicationNumber { get; set; }

        public long QuoteNumber { get; set; }

        public string Program { get; set; }

        public string Type { get; set; }

        public string LeaseTerm { get; set; }

        public string PaymentTerm { get; set; }

        public decimal PaymentAmount { get; set; }

        public decimal MarginUpliftPercentage { get; set; }

        public string ReadyForCDSAcceptance { get; set; }

        /// <summary>
        /// Null unless the caller or the deserializer sets it.
        /// </summary>
        public List<Equipment> EquipmentList { get; set; }
    }
}
