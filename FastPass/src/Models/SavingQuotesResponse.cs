/*
 * Shapes the saved-quotes reply as a transaction header, a result and a list of quote entries.
 * Each entry carries quote metadata, margins and creation and modification dates. It also holds
 * two detail blocks. One covers indicative or repayment pricing, with amounts split into hardware,
 * printers and software-services plus a list of payment options. The other covers detailed
 * pricing, with a product category list and its own lease payment options.
 */
using System;
using System.Collections.Generic;

namespace FastPass.Models
{
    public class SavingQuotesResponse
    {
        public TransactionDetail TransactionDetail { get; set; }
        public TransactionResult TransactionResult { get; set; }
        public List<GetIndicativeQuoteListResponseDetail> GetIndicativeQuoteListResponseDetails { get; set; }

    }
    public class GetIndicativeOrRepaymentPricingQuoteDetails
    {

        public decimal HardwareAmount { get; set; }
        public decimal PrintersAmount { get; set; }
        public decimal SoftwareServicesAndOthersAmount { get; set; }
        public List<PaymentOptions> PaymentOptions { get; set; }
    }
    public class PaymentOptions
    {

        public string LeaseType { get; set; }
        public string LeaseTerm { get; set; }


        public string PaymentFrequency { get; set; }
        public decimal Amount { get; set; }
        /// <summary>
        /// Unlike the decimal AmountIncUplift in LeasePaymentOptions, this one is a string, so its
        /// value is carried as text.
        /// </summary>
        public string AmountIncUplift { get; set; }
    }
    public class GetDetailedPricingQuoteDetails
    {
         
        public List<SingleProduct> ProductCategoryList { get; set; }
        public List<DetailedPricingLeasePaymentOptionType> LeasePaymentOptions { get; set; }
    }
    public class DetailedPricingLeasePaymentOptionType
    {
        public string LeaseType { get; set; }
        public string LeaseTerm { get; set; }
        public string PaymentFrequency { get; set; }
        public decimal Amount { get; set; }
    }
    public class GetIndicativeQuoteListResponseDetail
    {
        public int QuoteID { get; set; }
        public String CustomerName { get; set; }
        public string PartnerCreated { get; set; }
        public String QuoteDescription { get; set; }
        public string RequestedBy { get; set; }
        public decimal DealAmount { get; set; }
        public String QuoteType { get; set; }
        public String Country { get; set; }
        public String Currency { get; set; }
        public String OfferName { get; set; }
        public int OfferID { get; set; }
        /// <summary>
        /// Kept as text here, while PricingRequest sends PublicSectorIndicator as a bool.
        /// </summary>
        public String PublicSectorIndicator { get; set; }
        public decimal FinanceMargin { get; set; }
        public decimal HirePurchaseMargin { get; set; }
        public decimal FairMarketValueMargin { get; set; }
        public decimal LoanMargin { get; set; }
        public decimal MPSMargin { get; set; }
        public decimal SubscriptionMargin { get; set; }
        /// <summary>
        /// Unlike the string dates on other models, these are DateTime, so the reply's date values
        /// must convert to dates when it is deserialized.
        /// </summary>
        public DateTime QuoteCreationDate { get; set; }
        public DateTime QuoteModifiedDate { get; set; }
        public GetIndicativeOrRepaymentPricingQuoteDetails GetIndicativeOrRepaymentPricingQuoteDetails { get; set; }
        public GetDetailedPricingQuoteDetails GetDetailedPricingQuoteDetails { get; set; }

    }


}
