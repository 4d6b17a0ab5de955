/*
 * Client for three quote calls: detailed quote pricing, quote PDF creation and saved-quote
 * retrieval. Each async method serializes its payload to UTF-8 JSON and posts it to its own
 * address through DataService with the caller's cookies. A JContainer reply is converted to the
 * matching response type. Any other reply, or any exception, makes the method return null. convert
 * deserializes PDF response text directly.
 */
using System;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using FastPass.Models;
using FastPass.Utilities;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace FastPass.Services
{
    public class DetailQuoteService
    {  
        /// <summary>
        /// All three addresses are parsed when the service is constructed, so a bad address string
        /// throws then, not when a method runs.
        /// </summary>
        private Uri uri = new Uri(SellaRen.getDetailQuotesUri);
        private Uri createPDFUri = new Uri(SellaRen.CreatePDFUri);
        private Uri savingQuoteUri = new Uri(SellaRen.savingQuoteUri);
        public async Task<DetailQuotePricingResponse> GetDetailQuotes(DetailQuotePricingRequest payload, CookieContainer cookies)
        {
            try
            {
                var json1 = JsonConvert.SerializeObject(payload);

                // json1 is already a string, and ToString returns it unchanged.
                StringContent content = new StringContent(json1.ToString(), Encoding.UTF8,
                    "application/json");

                var jsonResult = await DataService.PostDataFromService(uri, content, cookies) as JContainer;
                if (jsonResult != null)
                {
              
                    var json = jsonResult.ToObject<DetailQuotePricingResponse>();
                    
                    return json;
                }
                return null;
            }
            catch (Exception ex)
            {
                // Catches every exception and keeps only its message in a local, so callers see a
                // failure only as null.
                var message = ex.Message;
                 return null;
            }

        }
        public async Task<CreatePDFResponse> CreateDetailQuotePDF(CreatePDFRequest payload, CookieContainer cookies)
        {
            try
            {
                var json1 = JsonConvert.SerializeObject(payload);

                StringContent content = new StringContent(json1.ToString(), Encoding.UTF8,
                    "application/json");

                // Same flow as GetDetailQuotes, but posts to the PDF address and converts to
                // CreatePDFResponse.
                var jsonResult = await DataService.PostDataFromService(createPDFUri, content, cookies) as JContainer;
                if (jsonResult != null)
                {
                    var json = jsonResult.ToObject<CreatePDFResponse>();

                    return json;
                }
                return null;
            }
            catch (Exception ex)
            {
                var message = ex.Message;
                return null;
            }

        }
        public async Task<SavingQuotesResponse> GetSavedDetailQuotes(SavingQuotesRequest payload, CookieContainer cookies)
        {
            try
            {
                var json1 = JsonConvert.SerializeObject(payload);

                StringContent content = new StringContent(json1.ToString(), Encoding.UTF8,
                    "application/json");

                // Posts to the saved-quotes address; nested quote detail blocks stay null wherever
                // the reply leaves them out.
                var jsonResult = await DataService.PostDataFromService(savingQuoteUri, content, cookies) as JContainer;
                if (jsonResult != null)
                {
                    var json = jsonResult.ToObject<SavingQuotesResponse>();

                    return json;
                }
                return null;
            }
            catch (Exception ex)
            {
                var message = ex.Message;
                return null;
            }

        }


        /// <summary>
        /// Synchronous and outside any try block: malformed JSON throws a JsonException to the
        /// caller, and the JSON literal null gives a null result.
        /// </summary>
        public CreatePDFResponse convert(string json)
        {
            return JsonConvert.DeserializeObject<CreatePDFResponse>(json);
        }
    }

}
