using System;
using System.Collections.Generic;
using System.Globalization;
using System.Net;
using FastPass.Gateway;
using FastPass.Models;
using FastPass.Services;

namespace FastPass.Tests.Services
{
    /// <summary>
    /// A gateway stand-in of its own for one test, on a free loopback port, with the library
    /// pointed at it and the normal user signed in. Make service objects after this, as they read
    /// their addresses when they are made.
    /// </summary>
    public sealed class TestGateway : IDisposable
    {
        public const string User = "alex.morgan@northwind.example";

        public GatewayServer Server { get; } = GatewayServer.Start("http://127.0.0.1:0");

        public CookieContainer Cookies { get; }

        public TestGateway(string user = User, string password = "Welcome1")
        {
            GatewayServer.PointLibraryAt(Server.BaseUrl);
            Cookies = new CookieContainer();
            foreach (var cookie in AuthenticationService.GetAuthenticated(user, password).Result.ResponseCookies)
            {
                Cookies.Add(cookie);
            }
        }

        public GatewayState State => Server.State;

        public static TransactionDetail Detail => new TransactionDetail();

        public static SourceEntryPerson Person => new SourceEntryPerson { FirstName = "Alex", LastName = "Morgan", Email = User };

        /// <summary>
        /// The signed-in user's deals updated in the last days, through the dashboard service.
        /// </summary>
        public List<GetDealStatusList> Deals(int days = 90)
        {
            var request = new DashboardRequest
            {
                TransactionDetail = Detail,
                SourceEntryPerson = Person,
                CreditApplicationInfo = new CreditApplicationInfo { CreditApplicationId = 0 },
                FromDate = Stamp(DateTime.UtcNow.AddMinutes(1)),
                ToDate = Stamp(DateTime.UtcNow.AddDays(-days)),
            };
            return new DashboardServiceBackground().loadDashboardAsync(request, Cookies).Result.GetDealStatusList;
        }

        public static string Stamp(DateTime utc)
        {
            return utc.ToString("MM/dd/yyyy hh:mm:ss tt", CultureInfo.InvariantCulture);
        }

        public void Dispose()
        {
            Server.Stop();
        }
    }
}
