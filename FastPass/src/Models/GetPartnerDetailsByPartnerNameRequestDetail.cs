/*
 * Search criteria for a partner lookup: entering person, geo and country codes, a search type and
 * text, and advanced filters, all strings or references that are null until set.
 */
namespace FastPass.Models
{
    public class GetPartnerDetailsByPartnerNameRequestDetail
    {
        public SourceEntryPerson SourceEntryPerson
        {
            get;set;
        }
        public string GeoCode
        {
            get;set;
        }
        public string CountryCode
        {
            get;set;
        }
        public string SearchType
        {
            get;set;
        }
        public string SearchText
        {
            get;set;
        }
        /// <summary>
        /// The unnumbered AdvancedSearchParameter has no matching filter, while the numbered ones
        /// come as filter and parameter pairs 1 and 2.
        /// </summary>
        public string AdvancedSearchParameter
        {
            get;set;
        }
        public string AdvancedSearchFilter1
        {
            get;set;
        }
        public string AdvancedSearchParameter1
        {
            get;set;
        }
        public string AdvancedSearchFilter2
        {
            get;set;
        }
        public string AdvancedSearchParameter2
        {
            get;set;
        }
    }
}
