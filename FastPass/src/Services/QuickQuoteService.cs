using System;
using System.Net;
using System.Threading.Tasks;
using FastPass.Models;
using FastPass.Utilities;

namespace FastPass.Services
{
    /// <summary>
    /// Indicative pricing and quote PDFs. Each call returns null when no usable reply came back.
    /// </summary>
    public class QuickQuoteService
    {
        private Uri uri = new Uri(SellaRen.QuickQuoteUri);
        private Uri createPDFUri = new Uri(SellaRen.CreatePDFUri);

        public Task<QuickQuoteResponse> GetQuickQuotes(Pricing payload, CookieContainer cookies)
        {
            return ServiceRequest.Post<QuickQuoteResponse>(uri, payload, cookies);
        }

        public Task<CreatePDFResponse> CreatePDF(CreatePDFRequest payload, CookieContainer cookies)
        {
            return ServiceRequest.Post<CreatePDFResponse>(createPDFUri, payload, cookies);
        }
    }
}
