/*
 * Holds service endpoint addresses and an authentication flag as static properties shared across
 * the process. Every member has a public setter, so any code can repoint an endpoint or change the
 * flag at runtime, and every later reader sees the new value.
 */
using FastPass.Utilities;

namespace FastPass
{
    public class Constants
    {
        /// <summary>
        /// Starts as true, and nothing here sets it otherwise, so it reads true until some caller
        /// assigns it.
        /// </summary>
        public static bool isAuthenticated { get; set; } = true;
        /// <summary>
        /// Hosts differ between entries (a staging gateway, development services, a UAT portal and
        /// a local port), so each address has to be checked on its own when moving to another
        /// environment.
        /// </summary>
        public static string ConfigSettingsUri { get; set; } = "https://gateway-stg.example/userexperienceservice.rest.stg/1.0/GetConfigValueList";
        public static string QuickQuoteUri { get; set; } = "https://services-dev.example/PricingServiceV3/WebServices.Pricing.WcfLib.PricingService.svc/rest/GetIndicativePricingPartner";
        public static string customerSearchUri { get; set; } = "https://services-dev.example/CustomerService/WebServices.Customer.WcfLib.CustomerService.svc/Rest/GetCustomerList";
        public static string CreatePDFUri { get; set; } = "https://gateway-stg.example/pricingservice.rest.stg/3.0/GenerateViewDocument";
        public static string PartnerSearchUri { get; set; } = "https://services-dev.example/CreditServiceV3/WebServices.Credit.WcfLib.CreditService.svc/Rest/SearchPartnerList";
        public static string DashboardUri { get; set; } = "https://services-dev.example/CreditServiceV3/WebServices.Credit.WcfLib.CreditService.svc/Rest/GetDealStatus";
        public static string CreateCreditRequestUri { get; set; } = "https://portal-uat.example/CreditServiceV3/WebServices.Credit.WcfLib.CreditService.svc/Rest/CreateCreditRequestPP";
        public static string ProductSeachUri { get; set; } = "https://services-dev.example/ProductService/WebServices.Product.WcfLib.ProductService.svc/Rest/GetProductList";
        /// <summary>
        /// Initialized to the same address as ProductSeachUri, so both reach the same endpoint
        /// until one of them is reassigned.
        /// </summary>
        public static string firmQuoteUri { get; set; } = "https://services-dev.example/ProductService/WebServices.Product.WcfLib.ProductService.svc/Rest/GetProductList";
        public static string GetSavedFirmQuotesUri { get; set; } = "https://services-dev.example/PricingServiceV3/WebServices.Pricing.WcfLib.PricingService.svc/rest/GetSavedFirmQuote";
        public static string GetFirmQuotesUri { get; set; } = "https://gateway-stg.example/pricingservice.rest.stg/3.0/GetFirmQuote";
        public static string creditrequeststatusUri { get; set; } = "https://services-dev.example/CreditServiceV3/WebServices.Credit.WcfLib.CreditService.svc/Rest/GetCreditRequestStatus";
        public static string addDocumentsStatusUri { get; set; } = "https://services-dev.example/CreditServiceV3/WebServices.Credit.WcfLib.CreditService.svc/Rest/FileUploadRequest";
        public static string FirmQuoteESignUri { get; set; } = "https://services-dev.example/PricingServiceV3/WebServices.Pricing.WcfLib.PricingService.svc/rest/AcceptQuote";
        public static string DeleteSavedFirmQuoteUri { get; set; } = "https://services-dev.example/PricingServiceV3/WebServices.Pricing.WcfLib.PricingService.svc/rest/DeleteSavedFirmQuote";
        public static string GetCustomerContactsUri { get; set; } = "http://localhost:23045/WebServices.Customer.WcfLib.CustomerService.svc/Rest/GetCustomerContacts";
        /// <summary>
        /// This staging gateway address is distinct from the address in
        /// SellaRen.ViewBLADocumentUri, so which class a caller reads decides the host it calls.
        /// </summary>
        public static string ViewBLADocumentUri { get; set; } = "https://gateway-stg.example/pricingservice.rest.stg/3.0/ViewBLADocument";
    }
}
