/*
 * Search results: transaction header, result and a list of matches, each with id, name,
 * CustomerAddress, UID and number; the list stays null unless assigned.
 */
using System.Collections.Generic;
namespace FastPass.Models
  {
    public class CustomerSearchResponse
      {
        public TransactionDetail TransactionDetail
          {
            get; set;
          }

        public TransactionResult TransactionResult
          {
            get; set;
          }

        public List<SearchCustByCustNameOrTaxIDResponseDetailType> SearchCustByCustNameOrTaxIDResponseDetails
          {
            set; get;
          }
      }

    public class SearchCustByCustNameOrTaxIDResponseDetailType
      {
        public string CustomerID
          {
            set;get;
          }

        public string CustomerName
          {
            set;get;
          }
        
        public CustomerAddress Address
          {
            set;get;
          }

        public string UID
          {
            set; get;
          }

        /// <summary>
        /// An int here, so an unset value reads as 0; PPCustomerDetails holds the same field as a
        /// string.
        /// </summary>
        public int DNBNumber
          {
            set;get;
          }
      }
  }
