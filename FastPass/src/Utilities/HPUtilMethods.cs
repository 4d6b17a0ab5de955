/*
 * Holds a shared lookup from status to next action, a server date pattern, and a lookup from
 * country code to currency code that falls back to USD.
 */
using System.Collections.Generic;
using FastPass.Utilities;

namespace FastPass.Utilities
{
    public class HPUtilMethods
    {
        /// <summary>
        /// Empty until NextAction fills it, and shared by every caller in the process.
        /// </summary>
        public static Dictionary<string, string> nextAction = new Dictionary<string, string>();

        /// <summary>
        /// Month and day carry no leading zeros, and the time uses a 12-hour clock with an AM/PM
        /// designator.
        /// </summary>
        public static string ServerDateFormat = "M/d/yyyy h:mm:ss tt";

        /// <summary>
        /// Call this only once, because Dictionary.Add throws ArgumentException on the first
        /// repeated key, so a second call fails before it adds anything. MORE INFO PROVIDED maps to
        /// an empty string, so that status has no action text.
        /// </summary>
        public static void NextAction()
        {
            nextAction.Add("CREDIT REQUEST APPROVED", "Generate Firm Quote");
            nextAction.Add("CREDIT DECLINED", "View Decline Details");
            nextAction.Add("MORE INFO REQUIRED", "More Info Required");
            nextAction.Add("MORE INFO PROVIDED", "");
            nextAction.Add("FIRM QUOTE IN PROGRESS", "Complete Firm Quote");
            nextAction.Add("LEASE DOCS AVAILABLE FOR EXECUTION", "View Document");
        }

        /// <summary>
        /// Builds the table on each call and matches case-sensitively: "ES" gives "EUR", while
        /// "es", "FR" or null all fall back to "USD".
        /// </summary>
        public static string getCurrencyCodebyCountry(string CountryCode)
        {
            Dictionary<string, string> country = new Dictionary<string, string>();
            country.Add("US", "USD");
            country.Add("CA", "CAD");
            country.Add("AU", "AUD");
            country.Add("NZ", "NZD");
            country.Add("MX", "MXN");
            country.Add("ES", "EUR");
            country.Add("GB", "GBP");

            string currency;
            if (CountryCode == null || !country.TryGetValue(CountryCode, out currency) || string.IsNullOrEmpty(currency))
            {
                return "USD";
            }

            return currency;
        }
    }
}
