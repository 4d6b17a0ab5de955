/*
 * Request and response for fetching states by country code. The response returns the codes and
 * names in StateList entries.
 */
using System.Collections.Generic;

namespace FastPass.Models
{
    public class GetStateListRequest
    {
        public TransactionDetail TransactionDetail { get; set; }

        public SourceEntryPerson SourceEntryPerson { get; set; }

        public string CountryCode { get; set; }
    }

    public class GetStateListResponse
    {
        public TransactionDetail TransactionDetail { get; set; }

        public TransactionResult TransactionResult { get; set; }

        /// <summary>
        /// Not initialized, so the list is null unless it is set or deserialized.
        /// </summary>
        public List<StateList> StateList { get; set; }
    }

    public class StateList
    {
        public string StateCode { get; set; }

        public string StateName { get; set; }
    }
}
