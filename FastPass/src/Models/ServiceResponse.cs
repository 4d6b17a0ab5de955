/*
 * Raw service reply: the status code as text, the body string and the cookies from the response.
 */
using System.Collections.Generic;
using System.Net;

namespace FastPass.Models
{
    public class ServiceResponse
    {
        public string StatusCode { get; set; }
        public string ResponseString { get; set; }
        public IEnumerable<Cookie> ResponseCookies { get; set; }
    }
}
