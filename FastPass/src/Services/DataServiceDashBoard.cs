using Newtonsoft.Json;
using System;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;
using FastPass.Models;
using FastPass.Utilities;

namespace FastPass.Services
{
    /// <summary>
    /// Posts JSON with the session cookies, returns the parsed body or null, and logs every call
    /// whether it succeeded or failed.
    /// </summary>
    public class DataServiceDashBoard
    {
        /// <summary>
        /// This function handles all the http post methods
        /// </summary>
        public static async Task<dynamic> PostDataFromService(Uri queryString, StringContent content, CookieContainer cookies)
        {
            dynamic data = null;
            string msg = "";

            // API calls parameters for logging
            var apiCall = new APICall();
            try
            {
                HttpClient client = SetClient(cookies);
                // The time stamp before calling the API
                apiCall.requestTimeStamp = DateTime.Now;
                // The post sits between the two timestamps, so the recorded time covers only the
                // network call, not the body read.
                HttpResponseMessage response = await client.PostAsync(queryString, content);

                // The time stamp after the call completed
                apiCall.responseTimeStamp = DateTime.Now;

                // A non-success status throws here, so error bodies are never parsed and the catch
                // block handles them.
                response.EnsureSuccessStatusCode();
                if (response != null)
                {
                    // Response
                    string responseString = response.Content.ReadAsStringAsync().Result;

                    data = JsonConvert.DeserializeObject(responseString);
                }
            }
            catch (Exception ex)
            {
                msg = ex.Message;
                // The lost session is detected only by the status text within the exception message.
                if (ex.Message.Contains("401 (Unauthorized)"))
                {
                    SellaRen.isAuthenticated = false;
                }
                // Any failure leaves null, which the logging step below records as an exception.
                data = null;
            }

            // Call back to log the API call
            try
            {
                // The request body is read again after the post so the payload can be logged.
                apiCall.request = content.ReadAsStringAsync().Result;
                if (data == null)
                {
                    apiCall.response = msg;
                    apiCall.ExceptionOccured = true;
                }
                apiCall.ApiUrl = queryString.OriginalString;
                // The API name is the last path segment; a URL ending in a slash gives an empty
                // name.
                apiCall.ApiName = apiCall.ApiUrl.Substring(apiCall.ApiUrl.LastIndexOf('/') + 1);
                apiCall.Environment = SellaRen.FB_ENV;

                // Logging errors are swallowed so monitoring can never change the result returned
                // to the caller.
                APIMoniteringService.recordAPITime(apiCall);

            }
            catch (Exception)
            {
                // Ignore
            }

            return data;
        }

        /// <summary>
        /// This function sets the cookies and headers params for the call
        /// </summary>
        public static HttpClient SetClient(CookieContainer cookies)
        {
            // A new handler and client per call carry the caller's cookie container, so cookies
            // set by the response persist in it.
            HttpClientHandler httpClientHandler = new HttpClientHandler();
            httpClientHandler.CookieContainer = cookies;
            httpClientHandler.AllowAutoRedirect = true;
            httpClientHandler.UseCookies = true;
            HttpClient client = new HttpClient(httpClientHandler);
            client.DefaultRequestHeaders.Add("Accept", "application/json");
            return client;
        }

    }
}
