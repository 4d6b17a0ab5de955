/*
 * Fetches notification messages. It serializes the request to UTF-8 JSON, posts it with the
 * caller's cookies to the notifications address, and converts a JContainer reply to
 * NotificationResponse. Any other reply, or any exception, returns null.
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
    public class NotificationService
    {
        /// <summary>
        /// Holds the message of the latest exception caught by this instance; it starts empty, and
        /// each later failure overwrites it.
        /// </summary>
        private string msg="";
        private Uri uriNotifications = new Uri(SellaRen.NotificationsUri);

        public async Task<NotificationResponse> GetMessages(NotificationRequest NotificationsRequest, CookieContainer cookies)
        {
            try
            {
                var json = JsonConvert.SerializeObject(NotificationsRequest);

                StringContent content = new StringContent(json.ToString(), Encoding.UTF8, "application/json");

                // A reply that is not a JContainer becomes null here and falls through to the null
                // return.
                var jsonResult = await DataService.PostDataFromService(uriNotifications, content, cookies) as JContainer;
                if (jsonResult != null)
                {
                    var getMessagesResult = jsonResult.ToObject<NotificationResponse>();
                    return getMessagesResult;
                }
                return null;
            }
            catch (Exception ex)
            {
                msg = ex.Message;
                return null;
            }

        }

    }
}
