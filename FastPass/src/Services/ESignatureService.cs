/*
 * Sends an EsignatureRequest as a UTF-8 JSON body to the e-signature endpoint with the caller's
 * cookie container, then converts the parsed reply into an EsignatureResponse. A null reply from
 * DataService.PostDataFromService gives a null result, and so does any exception during
 * serialization, casting or mapping.
 */
using FastPass.Models;
using FastPass.Utilities;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Net;
using System.Net.Http;
using System.Text;

namespace FastPass.Services
{
    public class ESignatureService
    {
        private Uri uri = new Uri(SellaRen.esignatureUri);

        //This function gets the response from the service
        public async System.Threading.Tasks.Task<EsignatureResponse> GetResponse(EsignatureRequest payload, CookieContainer cookies)
        {
            try
            {
                EsignatureResponse response = new EsignatureResponse();

                String jsonMessage = JsonConvert.SerializeObject(payload);

                StringContent contentMessage = new StringContent(jsonMessage.ToString(), Encoding.UTF8, "application/json");

                // The cast to JContainer lets ToObject map a JSON object or array; any other token
                // kind throws here and ends up as null.
                var container = (JContainer)await DataService.PostDataFromService(uri, contentMessage, cookies);

                if (container != null)
                {
                    response = container.ToObject<EsignatureResponse>();
                    return response;
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                string str = ex.Message;
                return null;
            }
        }
    }
}
