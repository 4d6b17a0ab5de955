/*
 * Records one outbound API call: when the request left and the reply came back, the elapsed time,
 * the URL, the request and response text, whether an exception occurred, and the environment, API
 * name and user involved.
 */
using System;

namespace FastPass.Models
{
    public class APICall
    {
        public DateTime requestTimeStamp { get; set; }
        public DateTime responseTimeStamp { get; set; }
        public double responseTime { get; set; }
        public string ApiUrl { get; set; }
        public bool ExceptionOccured { get; set; }
        public string request { get; set; }
        public string response { get; set; }

        public DateTime ServiceRequestTime { get; set; }

        public string Environment { get; set; }
        public string ApiName { get; set; }
        public string userEmail { get; set; }
    }
}
