using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using FastPass.Device;
using FastPass.Droid.view.activities;
using FastPass.Gateway;
using Newtonsoft.Json.Linq;
using Xunit;

namespace FastPass.Tests.Jobs
{
    /// <summary>
    /// Notices, navigation, the dashboard, lease documents, the background job, the network receiver
    /// and service monitoring, worked on the device.
    /// </summary>
    public class MainJobsTests
    {
        const string Partner = "alex.morgan@northwind.example";
        const string Dealer = "dana.reyes@contoso-dealer.example";

        static readonly CultureInfo Us = CultureInfo.GetCultureInfo("en-US");

        /// <summary>
        /// The next action the dashboard shows for each status it keeps; deals of other statuses are left out.
        /// </summary>
        static readonly Dictionary<string, string> NextActions = new Dictionary<string, string>
        {
            { "CREDIT REQUEST APPROVED", "Generate Firm Quote" },
            { "MORE INFO REQUIRED", "More Info Required" },
            { "FIRM QUOTE IN PROGRESS", "Quote List" },
            { "LEASE DOCS AVAILABLE FOR EXECUTION", "Print Lease Documents" },
            { "MORE INFO PROVIDED", "" },
        };

        /// <summary>
        /// The day's notices are stored and listed; fetched once a day, so a maintenance notice
        /// starting later that day blocks only a new install, with its pop-up.
        /// </summary>
        [Fact]
        public void NotificationsAreStoredListedAndMaintenanceBlocksEntry()
        {
            GatewayServer gateway = GatewayServer.Start("http://127.0.0.1:0");
            string data = Path.Combine(Path.GetTempPath(), "fastpass-j8-" + Guid.NewGuid().ToString("N"));
            try
            {
                var today = gateway.State.Notices.Where(n => n.Start <= DateTime.Now && DateTime.Now <= n.End).ToList();
                var maintenance = gateway.State.Notices.Single(n => n.MessageType == "SysMaintenance");
                using (Session session = Session.Start(gateway.BaseUrl, data))
                {
                    LogIn(session, gateway, Partner);
                    session.Run("click toggleImageView");
                    string list = session.Run("menu nav_notifications");
                    Assert.Contains("lv_notifications RecyclerView (" + today.Count + " items)", list);
                    foreach (var notice in gateway.State.Notices)
                    {
                        Assert.Equal(today.Contains(notice), list.Contains(notice.MessageText));
                    }
                }
                maintenance.Start = DateTime.Today;
                using (Session again = Session.Start(gateway.BaseUrl, data))
                {
                    again.Run("wait 2500");
                    foreach (char key in "1357")
                    {
                        again.Run("click btn_keypad" + key);
                    }
                    Assert.StartsWith("== MainActivity | DashboardFragment", again.Run("click btn_confirm"));
                }
                using (Session fresh = Session.Start(gateway.BaseUrl))
                {
                    string blocked = LogIn(fresh, gateway, Partner);
                    Assert.StartsWith("== ConfirmPinActivity", blocked);
                    Assert.Contains("tv_update_message TextView \"1. " + maintenance.MessageText + "\"", blocked);
                    string after = fresh.Run("button OK");
                    Assert.StartsWith("== ConfirmPinActivity", after);
                    Assert.DoesNotContain("dialog", after);
                }
            }
            finally
            {
                gateway.Stop();
                Directory.Delete(data, true);
            }
        }

        /// <summary>
        /// Bottom tabs and drawer items switch screens (the tab bar shows no tab chosen on a
        /// drawer-only screen); a dealer lands on Quick Quote with no Dashboard or Credit Apps anywhere.
        /// </summary>
        [Fact]
        public void TabsAndDrawerSwitchScreensAndDealersLoseDashboardAndCreditApps()
        {
            using (Session session = Session.Start())
            {
                Assert.StartsWith("== MainActivity | DashboardFragment", LogIn(session, session.Gateway, Partner));
                Assert.StartsWith("== MainActivity | CreditAppPagerFragment", session.Run("menu bottom_creditApps"));
                string drawer = session.Run("click toggleImageView");
                Assert.Contains("nav_share MenuItem \"Credit Apps\" [checked]", drawer);
                string account = session.Run("menu nav_setting");
                Assert.StartsWith("== MainActivity | SettingFragments", account);
                Assert.DoesNotContain("[checked]", account);
                Assert.Contains("Nav_Dashboard BottomNavigationItemView \"Dashboard\" [checked]", session.Run("menu Nav_Dashboard"));
            }
            using (Session session = Session.Start())
            {
                string home = LogIn(session, session.Gateway, Dealer);
                Assert.StartsWith("== MainActivity | QuickQuotePagerFragment", home);
                string drawer = session.Run("click toggleImageView");
                Assert.Contains("nav_notifications MenuItem", drawer);
                Assert.DoesNotContain("Nav_Dashboard", drawer);
                Assert.DoesNotContain("Credit Apps", drawer);
                Assert.StartsWith("! no bottom bar or drawer item Nav_Dashboard", session.Run("menu Nav_Dashboard"));
            }
        }

        /// <summary>
        /// The dashboard and the next-action rule: each kept deal is a row (newest first) with its status, amount
        /// and next action; declined deals are left out; an action opens its screen.
        /// </summary>
        [Fact]
        public void DashboardShowsEachDealWithItsNextAction()
        {
            using (Session session = Session.Start())
            {
                string screen = LogIn(session, session.Gateway, Partner);
                var deals = session.Gateway.State.DealsOf(Partner).OrderByDescending(d => d.Updated).ToList();
                var kept = deals.Where(d => NextActions.ContainsKey(d.Status)).ToList();
                Assert.Contains("rv_dashboard RecyclerView (" + kept.Count + " items)", screen);
                for (int i = 0; i < kept.Count; i++)
                {
                    Assert.Contains("tv_firmquote#" + i + " TextView \"" + kept[i].Status + " " + kept[i].RequestedDealAmount.ToString("C0", Us) + "\"", screen);
                    string action = NextActions[kept[i].Status];
                    Assert.Contains("tv_action#" + i + " TextView" + (action.Length > 0 ? " \"" + action + "\"" : "\n"), screen);
                }
                foreach (var dropped in deals.Except(kept))
                {
                    Assert.DoesNotContain(dropped.Status, screen);
                }
                string firmQuote = session.Run("click tv_action#" + kept.FindIndex(d => d.Status == "CREDIT REQUEST APPROVED"));
                Assert.StartsWith("== MainActivity | DashboardFragment, FirmquotepagerFragment, FirmquoteFragment", firmQuote);
                session.Run("back");
                string quotes = session.Run("click tv_action#" + kept.FindIndex(d => d.Status == "FIRM QUOTE IN PROGRESS"));
                Assert.StartsWith("== MainActivity | DashboardFragment, FirmquotepagerFragment, Firmquotethird", quotes);
            }
        }

        /// <summary>
        /// Print Lease Documents saves the deal's lease agreement PDF and hands it to a viewer; a
        /// deal with no accepted quote gets the server's message.
        /// </summary>
        [Fact]
        public void PrintLeaseDocumentsOpensTheDealsPdf()
        {
            using (Session session = Session.Start())
            {
                string screen = LogIn(session, session.Gateway, Partner);
                var deal = session.Gateway.State.DealsOf(Partner).Single(d => d.Status == "LEASE DOCS AVAILABLE FOR EXECUTION");
                string row = Regex.Match(screen, @"tv_action#(\d+) TextView ""Print Lease Documents""").Groups[1].Value;
                string file = Path.Combine(session.DataDir, "external", "LeaseAgreement_" + deal.ApplicationRef + ".pdf");
                string opened = session.Run("click tv_action#" + row);
                Assert.Contains("intent for another app: android.intent.action.VIEW file://" + file + " application/pdf", opened);
                string pdf = File.ReadAllText(file);
                Assert.StartsWith("%PDF", pdf);
                Assert.Contains("Lease agreement for application " + deal.ApplicationRef, pdf);
                Assert.Contains("Customer: " + deal.CustomerName, pdf);

                session.Gateway.State.Quotes.ForEach(q => q.Accepted &= q.ApplicationRef != deal.ApplicationRef);
                string refused = session.Run("click tv_action#" + row);
                Assert.Contains("tv_erroralertmessage TextView \"Credit application " + deal.ApplicationRef + " has no accepted quote.", refused);
                Assert.DoesNotContain("intent for another app", refused);
            }
        }

        /// <summary>
        /// With the app in the background, the dashboard job finds the deal that changed and posts
        /// a notification.
        /// </summary>
        [Fact]
        public void BackgroundRefreshNotifiesOfAChangedDeal()
        {
            MainActivity.IsTimerStarted = false;
            using (Session session = Session.Start())
            {
                LogIn(session, session.Gateway, Partner);
                // The server's time stamps have whole seconds: the change comes a second after the list was seen.
                Thread.Sleep(1000);
                var deal = session.Gateway.State.DealsOf(Partner).First(d => d.Status == "CREDIT REQUEST APPROVED");
                deal.Status = "FIRM QUOTE IN PROGRESS";
                deal.Updated = DateTime.UtcNow;
                session.Run("home");
                Assert.Contains("notification: \"Belrorio\" Quote status updated", session.Run("wait 1500"));
            }
        }

        /// <summary>
        /// Which deals the dashboard job keeps: in the foreground it badges the Dashboard tab and merges
        /// changed deals at the top, dropping expired ones and actions the dashboard lacks (seen offline).
        /// </summary>
        [Fact]
        public void ForegroundRefreshBadgesTheTabAndMergesChangedDeals()
        {
            MainActivity.IsTimerStarted = false;
            using (Session session = Session.Start())
            {
                string before = LogIn(session, session.Gateway, Partner);
                // Once in the background and back, the badge still comes.
                session.Run("home");
                session.Run("home");
                Thread.Sleep(1000);
                var deals = session.Gateway.State.DealsOf(Partner);
                var moved = deals.First(d => d.Status == "MORE INFO REQUIRED");
                var expired = deals.First(d => d.Status == "CREDIT REQUEST APPROVED");
                var declined = deals.First(d => d.Status == "MORE INFO PROVIDED");
                moved.Status = "CREDIT REQUEST APPROVED";
                expired.Status = "EXPIRED";
                declined.Status = "CREDIT DECLINED";
                foreach (var deal in new[] { moved, expired, declined })
                {
                    deal.Updated = DateTime.UtcNow;
                }
                string badged = session.Run("wait 1500");
                Assert.Contains("Nav_Dashboard BottomNavigationItemView \"Dashboard\" [checked]\n    home_notification_badge TextView", badged);

                session.Run("menu Nav_slideshow");
                session.Run("network off");
                string merged = session.Run("menu Nav_Dashboard");
                int rows = int.Parse(Regex.Match(before, @"rv_dashboard RecyclerView \((\d+) items\)").Groups[1].Value);
                Assert.Contains("rv_dashboard RecyclerView (" + (rows - 2) + " items)", merged);
                Assert.Contains("tv_firmquote#0 TextView \"CREDIT REQUEST APPROVED " + moved.RequestedDealAmount.ToString("C0", Us) + "\"\n      tv_action#0 TextView \"Generate Firm Quote\"", merged);
                Assert.DoesNotContain("EXPIRED", merged);
                Assert.DoesNotContain("DECLINED", merged);
            }
        }

        /// <summary>
        /// Each change of the network reaches the receiver, which shows its toast.
        /// </summary>
        [Fact]
        public void NetworkChangeShowsTheReceiversToast()
        {
            using (Session session = Session.Start())
            {
                session.Run("wait 2500");
                Assert.Contains("toast: Received intent!", session.Run("network off"));
                Assert.DoesNotContain("toast:", session.Run("network off"));
                Assert.Contains("toast: Received intent!", session.Run("network on"));
            }
        }

        /// <summary>
        /// Every service call of a login is posted to the monitoring store under the user's name
        /// and the API's name, with its measured time.
        /// </summary>
        [Fact]
        public void ServiceCallTimesArePostedUnderTheUserAndApi()
        {
            using (Session session = Session.Start())
            {
                LogIn(session, session.Gateway, Partner);
                string user = Partner.Substring(0, Partner.IndexOf('@')).ToUpperInvariant();
                var apis = new[] { "Login", "GetConfigValueList", "GetMessages", "GetDealStatus" };
                // The app posts them from background tasks.
                Thread.Sleep(1000);
                foreach (string api in apis)
                {
                    MonitoringEntry entry;
                    lock (session.Gateway.State)
                    {
                        entry = session.Gateway.State.Monitoring.First(e => e.Path.EndsWith("/" + user + "/" + api));
                    }
                    JObject call = JObject.Parse(entry.Json);
                    Assert.Equal(api, (string)call["ApiName"]);
                    Assert.Equal(Partner.ToUpperInvariant(), (string)call["userEmail"]);
                    Assert.Equal(((DateTime)call["responseTimeStamp"] - (DateTime)call["requestTimeStamp"]).TotalMilliseconds, (double)call["responseTime"], 3);
                }
            }
        }

        /// <summary>
        /// Logs the user in on a new install (login, licence, PIN 1357) and returns the screen after
        /// the PIN-set dialog.
        /// </summary>
        static string LogIn(Session session, GatewayServer gateway, string userName)
        {
            var user = gateway.State.Users.Single(u => u.UserName == userName);
            session.Run("wait 2500");
            session.Run("type edt_user " + user.UserName);
            session.Run("type edt_password " + user.Password);
            session.Run("click btn_login");
            session.Run("scroll webview_PrivacyAgreement");
            session.Run("click btn_accept");
            foreach (string key in new[] { "keypad1", "keypad3", "keypad5", "keypad7", "createPin", "keypad1", "keypad3", "keypad5", "keypad7", "confirm" })
            {
                session.Run("click btn_" + key);
            }
            return session.Run("click pinCreatedTxtBtn");
        }
    }
}
