/*
 * Sends JSON POST requests with a caller-supplied cookie container and returns the parsed response
 * as a Json.NET object. After each call PostDataFromService builds an APICall with timestamps, the
 * request body, the outcome and the API name. It then hands that record to APIMoniteringService. A
 * 401 failure clears the shared authentication flag. SetClient builds the HTTP client that each
 * post uses.
 */
using System;
using System.Threading.Tasks;
using System.Net;
using System.Net.Http;
using Newtonsoft.Json;
using FastPass.Utilities;
using FastPass.Models;

namespace FastPass.Services
{
    public class DataService
    {

        public static async Task<Object> PostDataFromService(Uri queryString, StringContent content, CookieContainer cookies)
        {
            Object data = null;
            var msg = "";
            APICall apiCall = new APICall();
            try
            {
                HttpClient clientObject = DataService.SetClient(cookies);
                // The timestamps bracket only the network round trip; reading and parsing the body
                // come after the response stamp.
                apiCall.requestTimeStamp = System.DateTime.Now;
                using (HttpResponseMessage response = await clientObject.PostAsync(queryString, content))
                
                {
                    apiCall.responseTimeStamp = System.DateTime.Now;
                    response.EnsureSuccessStatusCode();
                    if (response != null)
                    {
                        var json = response.Content.ReadAsStringAsync().Result;
                        data = JsonConvert.DeserializeObject(json);
                    }
                }

            }
            catch (Exception e)
            {
                msg = e.Message;
                // EnsureSuccessStatusCode puts the status code and reason in its exception
                // message, so a 401 is detected by matching that text.
                if (e.Message.Contains("401 (Unauthorized)"))
                {
                    SellaRen.isAuthenticated = false;
                }
                data = null;
            }


            try
            {
                apiCall.request = content.ReadAsStringAsync().Result;
                // A null result marks the call as failed, whether it came from an exception or
                // from a body that deserializes to null. In the second case the recorded message
                // is empty.
                if (data == null)
                {
                    apiCall.response = msg;
                    apiCall.ExceptionOccured = true;
                }
                apiCall.ApiUrl = queryString.OriginalString;
                apiCall.Environment = SellaRen.FB_ENV;
                // The last URL segment names the call, e.g. ".../api/Dashboard" gives "Dashboard".
                // That name becomes a node key in the monitoring database.
                apiCall.ApiName = apiCall.ApiUrl.Substring(apiCall.ApiUrl.LastIndexOf('/') + 1);
                APIMoniteringService.recordAPITime(apiCall);
            }
            catch (Exception ex)
            {
                var msg1 = ex.Message;
            }

            return data;
        }
        /// <summary>
        /// Performs the same post but records nothing for monitoring, and it clears the
        /// authentication flag only when the message is exactly "401 (Unauthorized)".
        /// </summary>
        public static async Task<Object> PostDataFromService_OLD(Uri queryString, StringContent content, CookieContainer cookies)
        {

            try
            {
                HttpClient clientObject = DataService.SetClient(cookies);

                using (HttpResponseMessage response = await clientObject.PostAsync(queryString, content))
                {
                    response.EnsureSuccessStatusCode();
                    Object data = null;
                    if (response != null)
                    {
                        var json = response.Content.ReadAsStringAsync().Result;
                        data = JsonConvert.DeserializeObject(json);
                    }
                    return data;
                }
            }
            catch (Exception e)
            {
                var msg = e.Message;
                if(e.Message== "401 (Unauthorized)")
                {
                    SellaRen.isAuthenticated = false;
                }
                return null;
            }
        }

        public static HttpClient SetClient(CookieContainer cookies)
        {
            HttpClientHandler httpHandler = new HttpClientHandler();
            // Each client gets a new handler, but all of them share the caller's container.
            // Cookies set by one response are therefore sent on later requests made with the same
            // container.
            httpHandler.CookieContainer = cookies;
            httpHandler.AllowAutoRedirect = true;
            httpHandler.UseCookies = true;
            HttpClient clientObject = new HttpClient(httpHandler);
            clientObject.DefaultRequestHeaders.Add("Accept", "application/json");
        
            return clientObject;
        }

    }
}
