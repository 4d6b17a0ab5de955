/*
 * Request for detailed pricing on one credit application: a transaction header plus a detail
 * holding the application id, entering person and a PricingRequest1 payload. No constructors, so
 * every reference stays null until assigned.
 */
namespace FastPass.Models
  {
    public class FirmQuoteProductPricingRequest
      {
        public TransactionDetail TransactionDetail
          {
            get; set;    
          }

        public GetDetailedPricingRequestDetail GetDetailedPricingRequestDetail
          {
            get; set;    
          }
      }

    public class GetDetailedPricingRequestDetail
      {
        public long CreditApplicationID
          {
            get; set;
          }

        public SourceEntryPerson SourceEntryPerson
          {
            get; set; 
          }

        public PricingRequest1 PricingRequest
          {
            get; set; 
          }
      }
  }
