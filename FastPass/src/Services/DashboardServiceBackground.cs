/*
 * Posts a dashboard request as JSON through DataServiceDashBoard.PostDataFromService and maps the
 * parsed reply onto a DashboardResponse. That helper catches transport and HTTP-status failures,
 * marks the session unauthenticated on a 401, logs the call and returns null. This class passes
 * that null on, and it also turns any serialization or mapping failure into null.
 */
using FastPass.Models;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Net;
using System.Net.Http;
using System.Text;
using FastPass.Utilities;

namespace FastPass.Services
{
    /// <summary>
    /// this class communicate with the backend to retrieve dashboard information
    /// </summary>
    public class DashboardServiceBackground
    {
        // Online Uri
        private Uri uri = new Uri(SellaRen.DashboardUri);

        /// <summary>
        /// This function retrieve dashboard information from the web service
        /// </summary>
        /// <param name="payload">DashboardRequest</param>
        /// <returns>DashBoardResponse object</returns>
        public async System.Threading.Tasks.Task<DashboardResponse> loadDashboardAsync(DashboardRequest payload, CookieContainer cookies)
        {
            try
            {

                String jsonMessage = JsonConvert.SerializeObject(payload);

                StringContent contentMessage = new StringContent(jsonMessage.ToString(), Encoding.UTF8, "application/json");

                 // A reply that parses to a bare JSON value rather than an object or array fails
                 // this cast, and the catch below then returns null.
                 var container = (JContainer)await DataServiceDashBoard.PostDataFromService(uri, contentMessage, cookies);
                if (container != null )
                {
                    DashboardResponse dashboardResponse =new DashboardResponse();
                    dashboardResponse = container.ToObject<DashboardResponse>();
                    return dashboardResponse;
                }
                else{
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
