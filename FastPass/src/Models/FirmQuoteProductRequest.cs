/*
 * Request for the product list: transaction header, entering person, user name and
 * CountryCodeIso2, all null until assigned.
 */
namespace FastPass.Models
  {
    public class FirmQuoteProductRequest
      {
        public TransactionDetail TransactionDetail
          { set; get; }

        public SourceEntryPerson SourceEntryPerson
          {
            set; get;
          }

        public string UserName
          {
            set; get;
          }

        public string CountryCodeIso2
          {
            set; get;
          }
      }
  }
