/*
 * Searches partners by posting a PartnerSearchRequest as JSON to a fixed endpoint and turning the
 * parsed reply into a PartnerResponse. Callers get null both when DataService.PostDataFromService
 * yields nothing and when any step throws, so null cannot tell a failed call from an unusable
 * reply.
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
    public class PartnerService
    {
        /// <summary>
        /// The Uri is built when the instance is created, so an ill-formed address would throw from
        /// the constructor, outside the method's catch.
        /// </summary>
        private Uri uri = new  Uri("https://credit-portal-uat.example/CreditServiceV3/Finance.WebServices.Credit.WcfLib.CreditService.svc/Rest/SearchPartnerList");

        public async System.Threading.Tasks.Task<PartnerResponse> GetPartners(PartnerSearchRequest payload, CookieContainer cookies)
        {
            try {

                PartnerResponse response = new PartnerResponse();

                String jsonMessage = JsonConvert.SerializeObject(payload);

                StringContent contentMessage = new StringContent(jsonMessage.ToString(), Encoding.UTF8, "application/json");

                var container = (JContainer)await DataService.PostDataFromService(uri, contentMessage, cookies);

                if (container != null) {
                    response = container.ToObject<PartnerResponse>();
                    return response;
                } else {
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
