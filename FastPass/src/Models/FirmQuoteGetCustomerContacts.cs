/*
 * Request and reply for fetching the customer contacts of one credit application: the request
 * carries headers and CreditAPPID, the reply carries headers, result and a contact list that stays
 * null until assigned.
 */
using System.Collections.Generic;

namespace FastPass.Models
	{
		public class FirmQuoteGetCustomerContactsRequest
		{
        public TransactionDetail TransactionDetail
          { 
            set; get;
          }

        public SourceEntryPerson SourceEntryPerson
          { 
            set; get; 
          }
    
				public long CreditAPPID
				{
						get; set;
				}
		}

    public class FirmQuoteGetCustomerContactsResponse
      {
        public TransactionDetail TransactionDetail
          { 
            set; get; 
          }

        public TransactionResult TransactionResult
          { 
            set; get;
          }

				public List<CustomerContact> CustomerContact
				{
						set; get;
				}
      }
    
	}
