using System;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace FastPass.Services
{
    /// <summary>
    /// The steps the services below share, as in DetailQuoteService: post the payload as JSON
    /// through DataService and map a JSON object or array onto TResponse.
    /// </summary>
    internal static class ServiceRequest
    {
        /// <summary>
        /// Any other reply, and any exception from the network or from mapping, gives null.
        /// </summary>
        public static async Task<TResponse> Post<TResponse>(Uri uri, object payload, CookieContainer cookies) where TResponse : class
        {
            try
            {
                StringContent content = new StringContent(JsonConvert.SerializeObject(payload), Encoding.UTF8,
                    "application/json");

                var jsonResult = await DataService.PostDataFromService(uri, content, cookies) as JContainer;
                if (jsonResult != null)
                {
                    return jsonResult.ToObject<TResponse>();
                }
                return null;
            }
            catch (Exception ex)
            {
                var message = ex.Message;
                return null;
            }
        }
    }
}
