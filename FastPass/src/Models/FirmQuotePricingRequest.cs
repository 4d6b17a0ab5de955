/*
 * Request for the saved pricing of one credit application: a transaction header plus the
 * application id and entering person. No constructors, so nested objects are null until assigned.
 */
namespace FastPass.Models
  {
    public class FirmQuotePricingRequest
      {
        public TransactionDetail TransactionDetail
          {
            get; set;    
          }

        public GetSavedPricingRequest GetSavedPricingRequest
          {
            get; set;    
          }
      }

    public class GetSavedPricingRequest
      {
        public long CreditApplicationID
          {
            get; set;
          }

        public SourceEntryPerson SourceEntryPerson
          {
            get; set; 
          }
      }
  }
