/*
 * Static fields that hold credit-application state shared between screens: partner and customer
 * search results, addresses, the state list and a few flags. Reference fields stay null until
 * assigned, except the string and bool fields that have initializers.
 */
using System.Collections.Generic;
using FastPass.Models;

namespace FastPass.Droid.androidutils
{
    public static class CreditAppCommon
    {
        public static string PartnerName;

        public static List<SearchCustByCustNameOrTaxIDResponseDetailType> searchCustByCustNameOrTaxIDResponseDetailType;

        public static List<Address> installationAddress;

        public static Address pPAddress;

        public static List<PartnerDetail> partnerDetails;

        public static PartnerResponse partnerResponse;

      

        public static CustomerSearchResponse customerSearchResponse;
     
        public static GetStateListResponse getStateListResponse;

        public static string CustomerEnterStateCode;

        public static bool ShowFrag_PartnerSearch = true;

        /// <summary>
        /// Starts as an empty string rather than null, paired with SetQQApplyCredit, which starts
        /// false.
        /// </summary>
        public static string QQApplyCredit_TotalFinanceAmount = string.Empty;

        public static bool SetQQApplyCredit = false; 

    }
}
