/*
 * Logs a user in by POSTing credentials to a fixed login address and turning the HTTP outcome into
 * a ServiceResponse with a status text, body and cookies. An HttpClient is built over a fresh
 * CookieContainer so that cookies the server sets can be read back after the call. SellaRen.idpid
 * and SellaRen.interactive are added to loginUri as query parameters. A 401 status, or an
 * exception whose message carries "401 (Unauthorized)", becomes the status "Invalid Credentials";
 * other failures keep the status name or "Error". GetAuthenticated then records request, response
 * and timing through APIMoniteringService.recordAPITime, while GetAuthenticated_OLD returns
 * straight from each branch and records nothing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using Newtonsoft.Json;
using System.Net;
using System.Net.Http;
using FastPass.Utilities;
using FastPass.Models;

namespace FastPass.Services
{
    public class AuthenticationService
    {
        /// <summary>
        /// Both methods read this field for the POST address and the cookie lookup, and
        /// GetAuthenticated also logs it as ApiUrl; it is not readonly, so a reassignment changes
        /// all three.
        /// </summary>
        public static Uri loginUri = new Uri("https://api-gateway.example/sec-gw/login");
        public static async Task<ServiceResponse> GetAuthenticated(string username, string password)
        {
            // Serializing the string "empty" yields that word in JSON quotes; here it is not what
            // gets posted, only what apiCall.request later records.
            String content = JsonConvert.SerializeObject("empty");
            // Created before the try so that the status branches and the catch all fill one
            // instance, which the logging block after them reads and which is finally returned.
            ServiceResponse responseObject = new ServiceResponse();
            APICall apiCall = new APICall();

            // The handler writes every cookie it receives into this container, which is how the
            // response cookies are collected below.
            CookieContainer cookies = new CookieContainer();
            HttpClientHandler httpHandler = new HttpClientHandler();
            httpHandler.CookieContainer = cookies;
            httpHandler.AllowAutoRedirect = true;
            httpHandler.UseCookies = true;

          

            var clientObject = new HttpClient(httpHandler);
            clientObject.DefaultRequestHeaders.Add("Accept", "application/json");
            var request = new StringContent(content);
            



            try

            {
                var httpRequest = WebRequest.Create(new Uri(loginUri, ""));
                httpRequest.Method = "POST";

                httpRequest.ContentType = "application/x-www-form-urlencoded; charset=UTF-8";

                // The builder starts with "?", so the result only forms a valid query when
                // loginUri has none of its own; values are appended without URL encoding, giving
                // loginUri + "?idpid=<idpid>&interactive=<interactive>".
                var querystringBuilder = new System.Text.StringBuilder();
                querystringBuilder.Append("?idpid=");
                querystringBuilder.Append(SellaRen.idpid);
                querystringBuilder.Append("&interactive=");
                querystringBuilder.Append(SellaRen.interactive);
                // The credentials go in the form body, not in the address.
                var credentials = new FormUrlEncodedContent(new Dictionary<string, string> { { "user", username }, { "password", password } });
                var querystringString = loginUri + querystringBuilder.ToString();
              
                // The two local timestamps bracket both the POST and the reading of its body.
                apiCall.requestTimeStamp = System.DateTime.Now;
                using (HttpResponseMessage response = await clientObject.PostAsync(querystringString, credentials))
                {

                    // .Result blocks on reading the body inside the async method rather than
                    // awaiting it.
                    var responseString = response.Content.ReadAsStringAsync().Result;
                    apiCall.responseTimeStamp = System.DateTime.Now;
                    IEnumerable<Cookie> responseCookies = null;
                    // Cookies are read for the login address whatever the status, but are kept
                    // only on success.
                    responseCookies = cookies.GetCookies(loginUri).Cast<Cookie>();

                    if (response.IsSuccessStatusCode)
                    {
                        responseObject.StatusCode = response.StatusCode.ToString();
                        responseObject.ResponseString = responseString;
                        responseObject.ResponseCookies = responseCookies;
                    }
                    else
                    {
                        responseObject.StatusCode = response.StatusCode.ToString();
                        // Compares enum names, so 401 gives "Unauthorized" and is replaced; any
                        // other failure keeps its name, such as "NotFound", and ResponseString is
                        // not set.
                        if (responseObject.StatusCode == HttpStatusCode.Unauthorized.ToString())
                        {
                            responseObject.StatusCode = "Invalid Credentials";

                        }
                        responseObject.ResponseCookies = null;
                    }
                }
            }
            catch (Exception e)
            {

                responseObject.StatusCode = "Error";
                // Matched as a substring of the exception text, so any message containing that
                // phrase counts as rejected credentials.
                if(e.Message.Contains("401 (Unauthorized)"))
                {
                    responseObject.StatusCode = "Invalid Credentials";
                }
                responseObject.ResponseString = e.Message;
                responseObject.ResponseCookies = null;
            }

            // A separate try keeps a failure in logging from changing the result already built.
            try
            {
                apiCall.request = request.ReadAsStringAsync().Result;
                if (responseObject != null)
                {
                    // For rejected credentials the log stores the status text instead of a body,
                    // which is not set in that case.
                    if (responseObject.StatusCode == "Invalid Credentials")
                    {
                        apiCall.response = responseObject.StatusCode;
                    }
                    else
                    {
                        apiCall.response = responseObject.ResponseString;
                    }
               }
                apiCall.ApiName = "Login";
                apiCall.ApiUrl = loginUri.OriginalString;
                apiCall.Environment = SellaRen.FB_ENV;
                // The username is logged upper-cased as userEmail; the password is not put into
                // apiCall.
                apiCall.userEmail = username.ToUpper();
                APIMoniteringService.recordAPITime(apiCall);
             

            }
            catch (Exception ex)
            {
                // The message is kept in a local and dropped, so the caller never sees a logging
                // error.
                var msg= ex.Message;
            }


            return responseObject;
        }
        /// <summary>
        /// Posts with the user and password URL-encoded into the query string and the JSON "empty"
        /// text as the body, building and returning a new ServiceResponse in each branch; no timing
        /// or log record is made.
        /// </summary>
        public static async Task<ServiceResponse> GetAuthenticated_OLD(string username, string password)
        {
            String content = JsonConvert.SerializeObject("empty");
           

            CookieContainer cookies = new CookieContainer();
            HttpClientHandler httpHandler = new HttpClientHandler();
            httpHandler.CookieContainer = cookies;
            httpHandler.AllowAutoRedirect = true;
            httpHandler.UseCookies = true;



            var clientObject = new HttpClient(httpHandler);
            clientObject.DefaultRequestHeaders.Add("Accept", "application/json");
            var request = new StringContent(content);




            try

            {
                var httpRequest = WebRequest.Create(new Uri(loginUri, ""));
                httpRequest.Method = "POST";

                httpRequest.ContentType = "application/x-www-form-urlencoded; charset=UTF-8";

                var querystringBuilder = new System.Text.StringBuilder();
                querystringBuilder.Append("?idpid=");
                querystringBuilder.Append(SellaRen.idpid);
                querystringBuilder.Append("&interactive=");
                querystringBuilder.Append(SellaRen.interactive);
                querystringBuilder.Append("&user=");
                querystringBuilder.Append(WebUtility.UrlEncode(username));
                querystringBuilder.Append("&password=");
                querystringBuilder.Append(WebUtility.UrlEncode(password));
                var querystringString = loginUri + querystringBuilder.ToString();
                // Unlike GetAuthenticated, the posted content is request, the StringContent
                // holding the serialized "empty" text.
                using (HttpResponseMessage response = await clientObject.PostAsync(querystringString, request))
                {

                    var responseString = response.Content.ReadAsStringAsync().Result;

                    IEnumerable<Cookie> responseCookies = null;
                    responseCookies = cookies.GetCookies(loginUri).Cast<Cookie>();

                    if (response.IsSuccessStatusCode)
                    {
                        var responseObject =  new ServiceResponse();
                        responseObject.StatusCode = response.StatusCode.ToString();
                        responseObject.ResponseString = responseString;
                        responseObject.ResponseCookies = responseCookies;
                        return responseObject;
                    }
                    else
                    {
                        var responseObject = new ServiceResponse();
                        responseObject.StatusCode = response.StatusCode.ToString();
                        if (responseObject.StatusCode == HttpStatusCode.Unauthorized.ToString())
                        {
                            responseObject.StatusCode = "Invalid Credentials";

                        }
                        responseObject.ResponseCookies = null;
                        return responseObject;
                    }
                }
            }
            catch (Exception e)
            {
                var responseObject = new ServiceResponse();

                responseObject.StatusCode = "Error";
                // Exact equality, so only an exception message that is precisely "401
                // (Unauthorized)" maps to "Invalid Credentials"; longer messages stay "Error".
                if (e.Message == "401 (Unauthorized)")
                {
                    responseObject.StatusCode = "Invalid Credentials";
                }
                responseObject.ResponseString = e.Message;
                responseObject.ResponseCookies = null;
                return responseObject;
            }


    
        }

    }
}
