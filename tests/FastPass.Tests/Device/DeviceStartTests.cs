/*
 * Drives a first start of the simulated device through Session commands, then opens a second
 * session over the same data directory to check what a later start shows. Each Run returns the
 * current screen as text, checked by its leading "== Activity" line or by text it contains. The
 * data directory is a fresh temp folder removed in finally, so no run sees another's files.
 */
using System;
using System.IO;
using System.Linq;
using FastPass.Device;
using Xunit;

namespace FastPass.Tests.Device
{
    public class DeviceStartTests
    {
        /// <summary>
        /// Logging in as the device starts it: a new install goes from the splash to the login, the licence, the
        /// new PIN and the dashboard of the user's deals; the next start with the same data asks for the PIN.
        /// </summary>
        [Fact]
        public void FirstStartLogsInToTheDashboardAndTheNextStartAsksForThePin()
        {
            // The "N" format gives 32 hex digits without dashes, so each run gets a directory name
            // of its own.
            string data = Path.Combine(Path.GetTempPath(), "fastpass-start-" + Guid.NewGuid().ToString("N"));
            try
            {
                using (Session session = Session.Start(dataDir: data))
                {
                    // The first user with a profile is the one logged in, and the dashboard check
                    // below uses the same user's deals.
                    var user = session.Gateway.State.Users.First(u => u.UserProfile != null);
                    Assert.StartsWith("== SplashScreenActivity", session.Show());
                    Assert.StartsWith("== LoginActivity", session.Run("wait 2500"));
                    session.Run("type edt_user " + user.UserName);
                    session.Run("type edt_password " + user.Password);
                    session.Run("click btn_login");
                    session.Run("scroll webview_PrivacyAgreement");
                    Assert.StartsWith("== CreateMpinActivity", session.Run("click btn_accept"));
                    // The same four digits are keyed twice, once to create the PIN and once to
                    // confirm it.
                    foreach (string key in new[] { "1", "3", "5", "7" })
                    {
                        session.Run("click btn_keypad" + key);
                    }
                    session.Run("click btn_createPin");
                    foreach (string key in new[] { "1", "3", "5", "7" })
                    {
                        session.Run("click btn_keypad" + key);
                    }
                    session.Run("click btn_confirm");
                    string dashboard = session.Run("click pinCreatedTxtBtn");
                    Assert.StartsWith("== MainActivity | DashboardFragment", dashboard);
                    // The dashboard must list the customer of this user's first deal.
                    Assert.Contains(session.Gateway.State.DealsOf(user.UserName).First().CustomerName, dashboard);
                }
                // The first session is disposed before this one opens the same directory.
                using (Session again = Session.Start(dataDir: data))
                {
                    Assert.StartsWith("== MpinLoginUserActivity", again.Run("wait 2500"));
                }
            }
            finally
            {
                // Recursive delete runs even when an assertion fails.
                Directory.Delete(data, true);
            }
        }
    }
}
