/*
 * Maps the default locale's display language to a short code. English gives en, Spanish or español
 * gives es, SPANISH-MEX gives es-mex, and any other language falls back to en.
 */
namespace FastPass.Droid.androidutils
{
    using Java.Util;

    public class DeviceLocale
    {
        /// <summary>
        /// The name is trimmed and upper-cased before comparing, except in the español check, which
        /// compares exactly.
        /// </summary>
        public static string getLanguage()
        {
            string code = "en";
            string locale = Locale.Default.DisplayLanguage;
            if (locale.Trim().ToUpper().Equals("ENGLISH") || locale.Trim().ToUpper().Equals("EN")) 
            {
                code = "en";
            }
            else if (locale.Trim().ToUpper().Equals("SPANISH") || locale.Trim().ToUpper().Equals("ES") || locale.Trim().Equals("español")) 
            {
                code = "es";
            }
            else if (locale.Trim().ToUpper().Equals("SPANISH-MEX") || locale.Trim().ToUpper().Equals("SPANISH-MEX"))
            {
                code = "es-mex";
            }
            return code;
        }
    }
}
