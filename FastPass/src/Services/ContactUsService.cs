/*
 * Sends a contact-us request. It serializes the payload to UTF-8 JSON, posts it with the caller's
 * cookies through DataService, and maps a JContainer reply onto ContactUsResponse.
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
    public class ContactUsService
    {
        /// <summary>
        /// Parsed when the service is constructed, so an invalid or null address string throws at
        /// that point, before any send.
        /// </summary>
        private Uri uri = new Uri(SellaRen.ContactUsUri);

        public async Task<ContactUsResponse> SendMail(ContactUsRequest payload, CookieContainer cookies)
        {
            try
            {
                var response = new ContactUsResponse();
                var json = JsonConvert.SerializeObject(payload);

                StringContent content = new StringContent(json.ToString(), Encoding.UTF8, "application/json");

                // The cast gives null for any result that is not a JContainer, which leads to the
                // null return below.
                var jsonResult = await DataService.PostDataFromService(uri, content, cookies) as JContainer;
                if (jsonResult != null)
                {
                    response =
                        jsonResult.ToObject<ContactUsResponse>();

                    return response;
                }
                return null;
            }
            catch (Exception ex)
            {
                // Any exception, including a failed conversion, also returns null, so callers get
                // the same result as for an unusable reply.
                var message = ex.Message;
                 return null;
            }

        }
    }
}
