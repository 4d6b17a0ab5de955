/*
 * Models the partner lookup by name. The search request carries a transaction header and the name
 * criteria, and the reply returns a transaction header, a result and a list of partner details.
 * Each partner has a supplier id, name, address and type, plus two contact lists: FAM entries,
 * which carry a primary indicator, and REP entries.
 */
using System.Collections.Generic;

namespace FastPass.Models
{
    public class PartnerResponse
    {
        public TransactionDetail TransactionDetail { get; set; }
        public TransactionResult TransactionResult { get; set; }
        public GetPartnerDetailsByPartnerNameDetail GetPartnerDetailsByPartnerNameDetail { get; set; }
    }

    public class GetPartnerDetailsByPartnerNameDetail
    {
        /// <summary>
        /// Nothing here initializes this list, so it is null when a reply omits it.
        /// </summary>
        public List<PartnerDetail> PartnerDetails { get; set; }
    }

    public class PartnerDetail
    {
        public string PhxSupplierID { get; set; }
        public string Name { get; set; }
        public Address Address { get; set; }
        public string PartnerType { get; set; }
        public List<PartnerFAM> PartnerFAM { get; set; }
        public List<PartnerREP> PartnerREP { get; set; }
    }

    public class Address
    {
        public string AddressLine1 { get; set; }
        public string AddressLine2 { get; set; }
        public string City { get; set; }
        public string StateCode { get; set; }
        public string PostalCode { get; set; }
        public string CountryCodeIso2 { get; set; }
        public string TaxState { get; set; }
    }

    public class PartnerFAM
    {
        public long FAMID { get; set; }
        public string FAMName { get; set; }
        public string FAMEmail { get; set; }
        /// <summary>
        /// A string rather than a bool, so the indicator text is kept exactly as received.
        /// </summary>
        public string FAMPrimaryInd { get; set; }
    }

    public class PartnerREP
    {
        public long REPID { get; set; }
        public string REPName { get; set; }
        public string REPEmail { get; set; }
    }

    public class PartnerSearchRequest
    {
        public TransactionDetail TransactionDetail { get; set; }
        public GetPartnerDetailsByPartnerNameRequestDetail GetPartnerDetailsByPartnerNameRequestDetail { get; set; }
    }
}
