/*
 * Outcome of an HTTP call: a success flag, an error message, and optionally the raw response
 * message and its JSON body.
 */
using System.Net.Http;

namespace FastPass.Models
{
    public class FirebaseResponse
    {
        public FirebaseResponse()
        {
        }

        /// <summary>
        /// The response message and JSON content default to null, so a failure can be built from
        /// just the flag and the message.
        /// </summary>
        public FirebaseResponse(bool success, string errorMessage, HttpResponseMessage httpResponse = null, string jsonContent =null)
        {
            Success = success;
            JSONContent = jsonContent;
            ErrorMessage = errorMessage;
            HttpResponse = httpResponse;
        }

        public bool Success { get; set; }
        public string JSONContent { get; set; }
        public string ErrorMessage { get; set; }
        public HttpResponseMessage HttpResponse { get; set; }
    }
}
