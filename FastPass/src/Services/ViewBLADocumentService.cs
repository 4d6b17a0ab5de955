/*
 * Fetches a BLA document view by posting the ViewBLADocumentRequest as JSON to the configured
 * endpoint and mapping the parsed reply onto a ViewBLADocumentResponse. Failures never reach the
 * caller as exceptions: a null reply or any thrown error gives null, and the error text is kept in
 * a private field.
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
    public class ViewBLADocumentService
    {
        /// <summary>
        /// Holds only the message of the latest exception from getViewBLADocument; each failure
        /// overwrites it, success never clears it, and nothing outside the class can read it.
        /// </summary>
        private string msg = "";
        private Uri uriConfigSettings = new Uri(SellaRen.ViewBLADocumentUri);

        /// <summary>
        /// This function returns the response object.
        /// </summary>
        public async System.Threading.Tasks.Task<ViewBLADocumentResponse> getViewBLADocument(ViewBLADocumentRequest configSettingsRequest, CookieContainer cookies)
        {
            try
            {
                String jsonMessage = JsonConvert.SerializeObject(configSettingsRequest);
                StringContent contentConfigSettingsMessage = new StringContent(jsonMessage.ToString(), Encoding.UTF8, "application/json");

                var container = (JContainer)await DataService.PostDataFromService(uriConfigSettings, contentConfigSettingsMessage, cookies);

                if (container != null)
                {
                    ViewBLADocumentResponse configSettingsResponse = container.ToObject<ViewBLADocumentResponse>();
                    return configSettingsResponse;
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                msg = ex.Message;
                return null;
            }

        }

    }
}
