/*
 * Request to search customers by name or tax id: a transaction header, the entering person and the
 * search detail. The detail holds a search type string, the search text, a CustomerAddress and a
 * customer UID; nothing here enforces which fields a given search type needs.
 */
namespace FastPass.Models
  {
    public class CustomerSearchRequest
      {
        public TransactionDetail TransactionDetail
          {
            get; set;
          }

        public SourceEntryPerson SourceEntryPerson
          {
            get; set;
          }

        public SearchCustByCustNameOrTaxIDRequestDetails SearchCustByCustNameOrTaxIDRequestDetails
          {
            get; set;
          }

      }

    public class SearchCustByCustNameOrTaxIDRequestDetails
      {
        public string SearchType
          {
            get; set;
          }

        public string CustomerSearchTextName
          {
            get; set;
          }

        public CustomerAddress Address
          {
            get; set;
          }

        public string CustomerUID
          {
            get; set;
          }
      }
  }
