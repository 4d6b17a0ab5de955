/*
 * Wraps five server calls, one endpoint each. Every method hands its payload and the caller's
 * cookie container to ServiceRequest.Post, typed to that call's response class. It returns Post's
 * task directly without awaiting it, so exceptions surface where the caller awaits. The class
 * holds no state besides its fixed addresses, and its calls do not depend on each other's order.
 */
using System;
using System.Net;
using System.Threading.Tasks;
using FastPass.Models;
using FastPass.Utilities;

namespace FastPass.Services
{
    /// <summary>
    /// Products, firm quote pricing, saved firm quotes and the customer's contacts. Each call
    /// returns null when no usable reply came back.
    /// </summary>
    public class FirmQuoteService
    {
        /// <summary>
        /// Each address is built from SellaRen when the service is constructed, so a malformed
        /// string throws UriFormatException from the constructor rather than from a call.
        /// </summary>
        private Uri productListUri = new Uri(SellaRen.firmquoteProductListUri);
        private Uri firmQuoteUri = new Uri(SellaRen.getFirmQuote);
        private Uri savedFirmQuotesUri = new Uri(SellaRen.GetSavedFirmQuotesUri);
        private Uri deleteSavedFirmQuoteUri = new Uri(SellaRen.DeleteSavedFirmQuoteUri);
        private Uri customerContactsUri = new Uri(SellaRen.GetCustomerContactsUri);

        public Task<FirmQuoteProductResponse> GetProducts(FirmQuoteProductRequest payload, CookieContainer cookies)
        {
            // The cookie container is passed through unchanged, so the caller's cookies go with
            // the request.
            return ServiceRequest.Post<FirmQuoteProductResponse>(productListUri, payload, cookies);
        }

        public Task<FirmQuoteProductPricingResponse> GetFirmQuotesPricing(FirmQuoteProductPricingRequest payload, CookieContainer cookies)
        {
            return ServiceRequest.Post<FirmQuoteProductPricingResponse>(firmQuoteUri, payload, cookies);
        }

        public Task<FirmQuotePricingResponse> GetSavedFirmQuotesPricing(FirmQuotePricingRequest payload, CookieContainer cookies)
        {
            return ServiceRequest.Post<FirmQuotePricingResponse>(savedFirmQuotesUri, payload, cookies);
        }

        public Task<DeleteSavedFirmQuoteResponse> DeleteSavedFirmQuote(DeleteSavedFirmQuoteRequest payload, CookieContainer cookies)
        {
            return ServiceRequest.Post<DeleteSavedFirmQuoteResponse>(deleteSavedFirmQuoteUri, payload, cookies);
        }

        public Task<FirmQuoteGetCustomerContactsResponse> GetCustomerContacts(FirmQuoteGetCustomerContactsRequest payload, CookieContainer cookies)
        {
            return ServiceRequest.Post<FirmQuoteGetCustomerContactsResponse>(customerContactsUri, payload, cookies);
        }
    }
}
