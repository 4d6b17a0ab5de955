/*
 * Summary of one saved quote with a single lease option: customer, quote id, deal amount, creator,
 * type, term, frequency, payment amount, commission, creation date as text, and its products.
 */
using System.Collections.Generic;

namespace FastPass.Models
{
    public class SaveQuoteLeasePaymentOption
    {
        public string CustomerName { get; set; }
        public int QuoteID { get; set; }
        public decimal DealAmount { get; set; }
        public string PartnerCreated { get; set; }
        public string LeaseType { get; set; }
        public string LeaseTerm { get; set; }
        public string PaymentFrequency { get; set; }
        public decimal Amount { get; set; }
        public decimal Commission { get; set; }
        public string QuoteCreationDate { get; set; }
        public List<SingleProduct> SingleProduct { get; set; }
    }
}
