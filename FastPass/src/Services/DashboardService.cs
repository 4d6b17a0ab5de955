/*
 * Posts a dashboard request as JSON to the dashboard endpoint through DataService, which also
 * records the call for monitoring. The JSON result is converted into a DashboardResponse. Any
 * failure yields null.
 */
using System;
using System.Text;
using System.Threading.Tasks;
using System.Net.Http;
using System.Net;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using FastPass.Utilities;
using FastPass.Models;

namespace FastPass.Services
{
    public class DashboardService
    {
       
        private Uri uri = new Uri(SellaRen.DashboardUri);

        public async Task<DashboardResponse> loadDashboardAsync(DashboardRequest payload, CookieContainer cookies)
        {
            try
            {
                var json = JsonConvert.SerializeObject(payload);
                HttpContent content = new StringContent(json.ToString(), Encoding.UTF8, "application/json");
                var dynamicResult = await DataService.PostDataFromService(uri,(StringContent)content,cookies);
                
                // The cast expects an object or array; any other result throws and is turned into
                // null by the catch below.
                JContainer json_object = (JContainer)dynamicResult;
                if (json_object != null)
                {
                    DashboardResponse lp = new DashboardResponse();
                    lp = json_object.ToObject<DashboardResponse>();
                    return lp;
                }              
                else
                {
                    return null;
                }
            }
            catch (Exception e)
            {
                var msg = e.Message;
                return null;
            }
        }


    }
}
