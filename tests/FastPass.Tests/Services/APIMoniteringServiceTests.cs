using System;
using System.Linq;
using FastPass.Models;
using FastPass.Services;
using Newtonsoft.Json.Linq;
using Xunit;

namespace FastPass.Tests.Services
{
    public class APIMoniteringServiceTests
    {
        [Fact]
        public void EachCallsTimingIsStoredUnderTheUserAndTheApi()
        {
            using var gateway = new TestGateway();
            var start = new DateTime(2026, 1, 5, 10, 0, 0);
            var call = new APICall
            {
                requestTimeStamp = start,
                responseTimeStamp = start.AddMilliseconds(250),
                ApiName = "GetDealStatus",
                Environment = "Prod",
                request = "{\"TransactionDetail\":{\"TransactionId\":\"T-7\"},\"SourceEntryPerson\":{\"Email\":\"ann.lee@litware.example\"}}",
            };

            APIMoniteringService.saveToFireBase(call);

            var entry = gateway.State.Monitoring.Single(m => m.Path == "/API/PROD/ANN.LEE/GetDealStatus");
            var stored = JObject.Parse(entry.Json);
            Assert.Equal(250, (double)stored["responseTime"]);
            Assert.Equal("T-7", (string)stored["request"]);
            Assert.StartsWith("-M", entry.Key);
        }
    }
}
