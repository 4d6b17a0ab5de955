/*
 * Gathers process-wide static values: a session token, a set of fixed strings, an authentication
 * flag, gateway service addresses, and a few settings such as an environment name and an email.
 * Members mix auto-properties and public fields, and none is const or readonly, so any code can
 * overwrite them and every reader sees the latest value. Several names repeat members of Constants
 * with different hosts, so which class a caller reads decides the endpoint it reaches.
 */
using System;

namespace FastPass.Utilities
{
    public class SellaRen
    {
        /// <summary>
        /// It has no initializer, so it stays null until a caller stores a token.
        /// </summary>
        public static string sesssionToken { get; set; }

        /// <summary>
        /// Most of the following strings equal their field names, but some do not (ConfigData holds
        /// "UserPreferance", getConfigData holds "getUserPreferance", GetQQDataPref holds
        /// "QQSelectedDataPref"), so code must refer to the field rather than retype its name.
        /// </summary>
        public static string userID = "user_id";

        public static string prefUserData = "user_data";

        public static string IS_LoggedIn = "is_logged_in";

        public static string ISPinSetTrue = "ISPinSetTrue";

        public static string passwprd = "passwprd";

        public static string User_PIN = "User_PIN";

        /// <summary>
        /// The field is named CookieData, but its value is "UserCookies".
        /// </summary>
        public static string CookieData = "UserCookies";

        public static string ConfigData = "UserPreferance";

        public static string getConfigData = "getUserPreferance";

        public static string QQDataPref = "QQDataPref";

        public static string GetQQDataPref = "QQSelectedDataPref";

        public static string Configrefresh = "Configrefresh";

        public static string FQDataPref = "FQDataPref";

        public static string GetFQDataPref = "FQSelectedDataPref";

        /// <summary>
        /// FQProgram holds "Program", not its own name, and DefaultCommission below holds
        /// "Commission", so code that matches on either must use these values.
        /// </summary>
        public static string FQProgram = "Program";

        public static string GetFQProgram = "GetFQProgram";

        public static string GetEditFQProgram = "GetEditFQProgram";

        public static string QQConfigCommission = "QQConfigCommission";

        public static string GetQQConfigCommission = "GetQQConfigCommission";

        public static string QQCommission = "QQCommission";

        public static string GetQQCommission = "GetQQCommission";

        public static string FQCommission = "FQCommission";

        public static string GetFQCommission = "GetFQCommission";

        public static string GetQQCommisionSelected = "GetQQCommisionSelected";

        public static string GetFQCommisionSelected = "GetFQCommisionSelected";

        public static string FQConfigCommission = "FQConfigCommission";

        public static string GetFQConfigCommission = "GetFQConfigCommission";

        public static string DefaultCommission = "Commission";

        public static string GetToggleSelectionVisibility = "GetToggleSelectionVisibility";

        /// <summary>
        /// The field is named Currency, but its value is "ConfigCurrency".
        /// </summary>
        public static string Currency = "ConfigCurrency";

        public static string idpid = "example.idp";

        /// <summary>
        /// An int field that starts at 0; nothing in this class changes it.
        /// </summary>
        public static int interactive = 0;

        public static string SetPercentage = "SetPercentage";

        /// <summary>
        /// Defaults to true and is separate from Constants.isAuthenticated, so setting one leaves
        /// the other unchanged.
        /// </summary>
        public static Boolean isAuthenticated { get; set; } = true;

        public static string QuickQuoteUri { get; set; } = "https://gateway.example/pricingservice.rest/3.0/GetIndicativePricingPartner";

        public static string ConfigSettingsUri { get; set; } = "https://gateway.example/userexperienceservice.rest/1.0/GetConfigValueList";

        public static string NotificationsUri { get; set; } = "https://gateway.example/userexperienceservice.rest/1.0/GetMessages";

        public static string PartnerSearchUri { get; set; } = "https://gateway.example/partnerservice.rest/1.0/SearchPartnerList";

        public static string DashboardUri { get; set; } = "https://gateway.example/creditservice.rest/3.0/GetDealStatus";

        public static string ForgotPasswordLink = "https://login.example/forgotpwd.do?lang=en&cc=gb&appid=YOUR_APP_ID";

        public static string customerSearchUrl = "https://gateway.example/customerservice.rest/1.0/GetCustomerList";

        public static string firmquoteProductListUri = "https://gateway.example/productservice.rest/1.0/GetProductList";

        /// <summary>
        /// firmquoteFqPricingUri and getFirmQuote hold the same address, so either one reaches the
        /// same endpoint until one is reassigned.
        /// </summary>
        public static string firmquoteFqPricingUri = "https://gateway.example/pricingservice.rest/3.0/GetFirmQuote";

        public static string getFirmQuote = "https://gateway.example/pricingservice.rest/3.0/GetFirmQuote";

        /// <summary>
        /// This is the same address as CreateCreditRequestUri further down, but the two are
        /// separate fields, so changing one does not update the other.
        /// </summary>
        public static string customeroverviewSubmitUrl = "https://gateway.example/creditservice.rest/3.0/CreateCreditRequestPP";

        public static string addressValidationUrl = "https://gateway.example/customerservice.rest/1.0/AddressValidation";

        public static string stateListUrl = "https://gateway.example/userexperienceservice.rest/1.0/GetStateList";

        public static string esignatureUri = "https://gateway.example/pricingservice.rest/3.0/AcceptQuote";

        /// <summary>
        /// This is a plain field here, while Constants.CreatePDFUri is a property that points at a
        /// staging host.
        /// </summary>
        public static string CreatePDFUri = "https://gateway.example/pricingservice.rest/3.0/GenerateViewDocument";

        public static string ProductSeachUri { get; set; } = "https://gateway.example/productservice.rest/1.0/GetProductList";

        public static string GetSavedFirmQuotesUri { get; set; } = "https://gateway.example/pricingservice.rest/3.0/GetSavedFirmQuote";

        public static string DeleteSavedFirmQuoteUri { get; set; } = "https://gateway.example/pricingservice.rest/3.0/DeleteSavedFirmQuote";

        public static string CreateCreditRequestUri = "https://gateway.example/creditservice.rest/3.0/CreateCreditRequestPP";

        public static string addDocumentsStatusUri { get; set; } = "https://gateway.example/creditservice.rest/3.0/FileUploadRequest";

        public static string creditrequeststatusUri { get; set; } = "https://gateway.example/creditservice.rest/3.0/GetCreditRequestStatus";

        public static string GetCustomerContactsUri { get; set; } = "https://gateway.example/customerservice.rest/1.0/GetCustomerContacts";

        public static string ViewBLADocumentUri { get; set; } = "https://gateway.example/pricingservice.rest/3.0/ViewBLADocument";

        /// <summary>
        /// getDetailQuotesUri has no counterpart in Constants, so only this class provides that
        /// address.
        /// </summary>
        public static string getDetailQuotesUri { get; set; } = "https://gateway.example/pricingservice.rest/3.0/GetDetailedPricing";

        public static string FB_ENV = "Prod";

        /// <summary>
        /// Root of the monitoring database that APIMoniteringService posts each call's timing to.
        /// </summary>
        public static string MonitoringUri { get; set; } = "https://fastpass-monitor.example/";

        /// <summary>
        /// A settable property on the same gateway host and userexperienceservice path as
        /// ConfigSettingsUri and NotificationsUri.
        /// </summary>
        public static string ContactUsUri { get; set; } = "https://gateway.example/userexperienceservice.rest/1.0/SendEmail";

        public static string PassportLink = "https://login.example/changeemail.do?appid=YOUR_APP_ID&lang=en&cc=us&applandingpage=https://portal.example/PRAuth/account/landing";

        /// <summary>
        /// savingQuoteUri is a plain field on the same pricing service path as CreatePDFUri and
        /// esignatureUri.
        /// </summary>
        public static string savingQuoteUri = "https://gateway.example/pricingservice.rest/3.0/GetIndicativeQuoteList";

        /// <summary>
        /// It has no initializer, so it stays null until some code assigns it.
        /// </summary>
        public static string Email;
    }
}
