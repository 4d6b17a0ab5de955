/*
 * Each test opens a Session, drives the app's screens with command strings, and checks the screen
 * text that comes back together with what was stored in shared preferences and in the gateway's
 * in-memory GatewayState. The tests change that state directly, for example by clearing sessions,
 * messages or a password, to steer the next request. Two tests start a second Session with the
 * first one's GatewayUrl and DataDir to check the next start against the same stored data and
 * gateway. Static values the tests change, the current culture and SellaRen.isAuthenticated, are
 * put back in finally blocks.
 */
using System.Linq;
using Android.App;
using Android.Content;
using Android.StandIn;
using FastPass.Device;
using FastPass.Droid.androidutils;
using FastPass.Droid.Database;
using FastPass.Utilities;
using Xunit;

namespace FastPass.Tests.Jobs
{
    /// <summary>
    /// Log in (the first start is in Device/DeviceStartTests), licence, links, PIN, MPIN login,
    /// version check, log out, session timeout; then the PIN rules and the session expiry on a 401.
    /// </summary>
    public class AuthJobsTests
    {
        /// <summary>
        /// The gateway matches the user name ignoring case but compares the password exactly, so
        /// "welcome1" is rejected where "Welcome1" signs in.
        /// </summary>
        const string Alex = "alex.morgan@northwind.example";
        /// <summary>
        /// The agreement has to be scrolled before Accept takes a click; see the licence test.
        /// </summary>
        const string Licence = "type edt_user " + Alex + ";type edt_password Welcome1;click btn_login;scroll webview_PrivacyAgreement;click btn_accept";

        /// <summary>
        /// Passes the start screen, accepts the licence and creates and confirms PIN 1357, which
        /// ends on the dashboard.
        /// </summary>
        const string LogIn = "wait 2500;" + Licence + ";keys 1357;click btn_createPin;keys 1357;click btn_confirm;click pinCreatedTxtBtn";

        /// <summary>
        /// Runs commands split by ';' ("keys 135" taps those keypad digits); returns the last screen.
        /// </summary>
        static string Do(Session s, string commands)
        {
            // Each Run result overwrites the previous one, so only the screen after the final
            // command is returned.
            string screen = null;
            foreach (string c in commands.Split(';'))
            {
                // "keys 1357" becomes four clicks, btn_keypad1, btn_keypad3, btn_keypad5 and
                // btn_keypad7, one per character after "keys ". Any other command is run as it
                // stands.
                foreach (string one in c.StartsWith("keys ") ? c.Substring(5).Select(k => "click btn_keypad" + k) : new[] { c })
                {
                    screen = s.Run(one);
                }
            }
            return screen;
        }

        [Fact]
        public void LoginChecksBlankWrongAndZeroLevelThenStoresTheConfiguration()
        {
            using (Session s = Session.Start())
            {
                Assert.StartsWith("== LoginActivity", s.Run("wait 2500"));
                // Both fields are still empty here.
                Assert.Contains("tv_authenticationerror TextView \"Blank username or password\"", s.Run("click btn_login"));
                Assert.Contains("Incorrect username or password", Do(s, "type edt_user " + Alex + ";type edt_password welcome1;click btn_login"));
                // "button OK" closes the incorrect-password dialog before a user is tried who
                // signs in but is shown the zero-level label.
                string zero = Do(s, "button OK;type edt_user sam.taylor@guest.example;type edt_password Welcome3;click btn_login");
                Assert.Contains("customError TextView \"" + Phone.StringValue("label_zerolevelUser"), zero);
                // The zero-level sign-in leaves no configuration on the device.
                Assert.Null(Application.Context.GetSharedPreferences(SellaRen.ConfigData, FileCreationMode.Private).GetString(SellaRen.getConfigData, null));

                Assert.Contains("btn_accept Button", Do(s, "back;type edt_user " + Alex + ";type edt_password Welcome1;click btn_login"));
                var user = s.Gateway.State.Users.Single(u => u.UserName == Alex);
                var config = UtilMethods.GetConfigSettingsFromDevice().ConfigurationDataset;
                // The configuration stored after sign-in carries the user's own profile and the
                // AppTimeOut of the user's configuration, kept as a string.
                Assert.Equal(user.UserProfile.PhxSupplierName, config.UserProfile.PhxSupplierName);
                Assert.Equal(s.Gateway.State.Configurations[user.Configuration].ConfigRefreshFrequency.AppTimeOut.ToString(),
                    Application.Context.GetSharedPreferences(SellaRen.Configrefresh, FileCreationMode.Private).GetString(CommonClass.ConfigRefreshFrequencyAppTimeOut, null));
            }
        }

        [Fact]
        public void TheLicenceMustBeReadAndDeclineLeavesItUnaccepted()
        {
            using (Session s = Session.Start())
            {
                Do(s, "wait 2500;type edt_user " + Alex + ";type edt_password Welcome1;click btn_login");
                // A leading "!" is the reply to a click that the control did not take, here the
                // Accept button before the agreement has been scrolled.
                Assert.StartsWith("! btn_accept took no click", s.Run("click btn_accept"));
                Assert.Contains("btn_login Button", Do(s, "scroll webview_PrivacyAgreement;click btn_decline"));
                // Declining records no user as having accepted the licence.
                Assert.Equal("", Application.Context.GetSharedPreferences(CommonClass.EulaPrefs, FileCreationMode.Private).GetString(CommonClass.EulaUsers, ""));
                // Signing in again shows the licence with Accept disabled, so it must be scrolled
                // again.
                Assert.Contains("btn_accept Button \"Accept\" [disabled]", s.Run("click btn_login"));
                Assert.StartsWith("== CreateMpinActivity", Do(s, "scroll webview_PrivacyAgreement;click btn_accept"));
                Assert.Equal(Alex, Application.Context.GetSharedPreferences(CommonClass.EulaPrefs, FileCreationMode.Private).GetString(CommonClass.EulaUsers, ""));
            }
        }

        [Fact]
        public void ForgotPasswordAndPrivacyOpenTheBrowser()
        {
            using (Session s = Session.Start())
            {
                // The forgot-password address is opened unchanged, since PointLibraryAt leaves
                // members named ...Link alone.
                Assert.Contains("intent for another app: android.intent.action.VIEW " + SellaRen.ForgotPasswordLink, Do(s, "wait 2500;click tv_forgotpassword"));
                Do(s, LogIn);
                Assert.Contains("android.intent.action.VIEW " + CommonClass.PrivacyURL, Do(s, "click toggleImageView;click tv_Privacy"));
            }
        }

        [Fact]
        public void CreateConfirmAndChangeThePin()
        {
            using (Session s = Session.Start())
            {
                // Three digits are under the four-digit minimum.
                string shortPin = Do(s, "wait 2500;" + Licence + ";keys 135;click btn_createPin");
                Assert.Contains("tv_erroralertmessage TextView \"Your Pin must be 4-6 characters long\"", shortPin);
                // Adding 7 to the 135 already typed makes 1357, and confirming with 1375 does not
                // match.
                Assert.Contains("PIN Should match", Do(s, "button OK;keys 7;click btn_createPin;keys 1375;click btn_confirm"));
                Assert.StartsWith("== MainActivity | DashboardFragment", Do(s, "button OK;keys 1357;click btn_confirm;click pinCreatedTxtBtn"));
                var security = new SecurityController();
                // The stored user id is encrypted with the PIN as key, so decrypting with 1357
                // gives back the user name.
                Assert.Equal(Alex, security.Decrypt("1357", Application.Context.GetSharedPreferences(SellaRen.prefUserData, FileCreationMode.Private).GetString(SellaRen.userID, "")));

                // Five digits are within the 4 to 6 allowed.
                string changed = Do(s, "menu nav_setting;click tv_loginoptions;click reset_pin;keys 24680;click btn_createPin;keys 24680;click btn_confirm");
                Assert.Contains("pinCreatedTxtBtn TextView \"Return to Settings\"", changed);
                Assert.StartsWith("== MainActivity | SettingFragments", s.Run("click pinCreatedTxtBtn"));
                // After the change the PIN is stored as typed, and the password is encrypted again
                // with the new PIN.
                Assert.Equal("24680", Application.Context.GetSharedPreferences(SellaRen.prefUserData, FileCreationMode.Private).GetString(SellaRen.User_PIN, ""));
                Assert.Equal("Welcome1", security.Decrypt("24680", Application.Context.GetSharedPreferences(SellaRen.prefUserData, FileCreationMode.Private).GetString(SellaRen.passwprd, "")));
            }
        }

        [Fact]
        public void TheNextStartLogsInWithThePin()
        {
            using (Session first = Session.Start())
            {
                Do(first, LogIn);
                // The stored configuration was synced on the 13th of last month and the user's profile changed since.
                System.DateTime synced = new System.DateTime(System.DateTime.Today.Year, System.DateTime.Today.Month, 13, 9, 0, 0).AddMonths(-1);
                var sync = Application.Context.GetSharedPreferences(SellaRen.Configrefresh, FileCreationMode.Private).Edit();
                foreach (string key in new[] { CommonClass.UserprofileNodeSyncTime, CommonClass.PricingNodeSyncTime, CommonClass.AdobeNodeSyncTime, CommonClass.CreditNodeSyncTime,
                    CommonClass.UserPreferenceNodeSyncTime, CommonClass.LocalizationNodeSyncTime, CommonClass.ConfigRefreshFrequencySyncTime })
                {
                    // Written month first in the invariant culture with a 12-hour clock. Day 13
                    // cannot be read as a month, so a day-first reading of the stored time would
                    // fail.
                    sync.PutString(key, synced.ToString("MM/dd/yyyy hh:mm:ss tt", System.Globalization.CultureInfo.InvariantCulture));
                }
                sync.Commit();
                // Changed only on the gateway, so the next start has to fetch the profile again to
                // show the new name.
                first.Gateway.State.Users.Single(u => u.UserName == Alex).UserProfile.UserFirstName = "Alexandra";
                // A phone set to a day-first culture reads the stored times as they were written.
                var culture = System.Globalization.CultureInfo.CurrentCulture;
                System.Globalization.CultureInfo.CurrentCulture = System.Globalization.CultureInfo.GetCultureInfo("en-GB");
                try
                {
                    // The same gateway and data directory as the first start, so the stored PIN
                    // and configuration are found.
                    using (Session s = Session.Start(first.GatewayUrl, first.DataDir))
                    {
                        Assert.StartsWith("== MpinLoginUserActivity", s.Run("wait 2500"));
                        Assert.Equal("Alexandra", UtilMethods.GetConfigSettingsFromDevice().ConfigurationDataset.UserProfile.UserFirstName);
                        Assert.Contains("PIN should not be left Blank", s.Run("click btn_confirm"));
                        // 7531 holds the right digits in the wrong order.
                        Assert.Contains("Enter Correct Pin", Do(s, "button OK;keys 7531;click btn_confirm"));
                        string dashboard = Do(s, "button OK;keys 1357;click btn_confirm");
                        Assert.StartsWith("== MainActivity | DashboardFragment", dashboard);
                        // The dashboard is filled from the gateway's deals for this user.
                        Assert.Contains(first.Gateway.State.DealsOf(Alex).First().CustomerName, dashboard);
                    }
                }
                finally
                {
                    System.Globalization.CultureInfo.CurrentCulture = culture;
                }
            }
        }

        /// <summary>
        /// Each row changes one value of the first. Setting the upgrade flag to YES, or raising the
        /// minimum version, removes the "not now" choice. The last row has a minimum with a
        /// two-digit part.
        /// </summary>
        [Theory]
        [InlineData("2.1.0", "2.0.0", "NO", true)]
        [InlineData("2.1.0", "2.0.0", "YES", false)]
        [InlineData("2.2.0", "2.1.0", "NO", false)]
        [InlineData("2.1.0", "1.10.0", "NO", true)]
        public void AVersionOtherThanTheCurrentOneAsksForTheUpdate(string current, string min, string required, bool optional)
        {
            // Remote configuration values as key=value strings, handed to the Session.
            string[] remote = { "ANDROID_CURRENT_VERSION=" + current, "ANDROID_MIN_VERSION=" + min, "ANDROID_UPGRADE_REQUIRED=" + required };
            using (Session s = Session.Start(remoteConfig: remote))
            {
                // No messages today, so no notification pop-up covers the update dialog.
                s.Gateway.State.Notices.Clear();
                string update = Do(s, LogIn);
                Assert.Contains("tv_update_available TextView \"Update Available\"", update);
                // Only an optional update offers tv_not_now.
                Assert.Equal(optional, update.Contains("tv_not_now"));
                // tv_next opens the store page of the app.
                Assert.Contains("market://details?id=fastpass.droid", s.Run("click tv_next"));
                if (optional)
                {
                    Assert.StartsWith("== MainActivity | DashboardFragment", s.Run("click tv_not_now"));
                }
            }
        }

        [Fact]
        public void LogoutAsksThenClearsTheUserAndTheLicenceStaysAccepted()
        {
            using (Session s = Session.Start())
            {
                Do(s, LogIn);
                string ask = Do(s, "menu nav_setting;click tv_loginoptions;click logout");
                Assert.Contains("dialog AlertDialog \"Logout !\": Are you sure you want to log out? [Yes] [No]", ask);
                // "No" leaves the user on the settings screen.
                Assert.Contains("logout TextView", s.Run("button No"));
                Assert.StartsWith("== LoginActivity", Do(s, "click logout;button Yes"));
                // Logout removes the PIN and the stored gateway session cookie.
                Assert.Null(Application.Context.GetSharedPreferences(SellaRen.prefUserData, FileCreationMode.Private).GetString(SellaRen.User_PIN, null));
                Assert.Null(Application.Context.GetSharedPreferences(SellaRen.CookieData, FileCreationMode.Private).GetString("GW_SESSION", null));
                // Signing in goes straight to PIN creation, because the user stays listed as
                // having accepted the licence.
                Assert.StartsWith("== CreateMpinActivity", Do(s, "type edt_user " + Alex + ";type edt_password Welcome1;click btn_login"));
            }
        }

        [Fact]
        public void TheSessionTimesOutAfterTheConfiguredIdleTime()
        {
            using (Session s = Session.Start())
            {
                // 0.05 minutes: three seconds of idle time.
                s.Gateway.State.Configurations.Values.ToList().ForEach(c => c.ConfigRefreshFrequency.AppTimeOut = 0.05m);
                Do(s, LogIn);
                // Navigating after the first two seconds restarts the idle time, so at the end of
                // this line only 2 of the 3 seconds have passed.
                Assert.DoesNotContain("dialog AlertDialog", Do(s, "wait 2000;menu Nav_slideshow;wait 2000"));
                // One more second makes 3 seconds idle, the configured timeout.
                string timedOut = s.Run("wait 1000");
                Assert.Contains("dialog AlertDialog \"Session timed out !\": You have been inactive for a while. Tap OK to log in again. [OK] [Cancel]", timedOut);
                Assert.StartsWith("== LoginActivity", s.Run("button OK"));
                // The timeout clears the PIN-set flag.
                Assert.False(Application.Context.GetSharedPreferences(SellaRen.prefUserData, FileCreationMode.Private).GetBoolean(SellaRen.ISPinSetTrue, false));
            }
        }

        /// <summary>
        /// A PIN is 4 to 6 digits; the third wrong confirmation or the third wrong PIN at login
        /// sends the user back to the login screen (the latter clearing the stored user).
        /// </summary>
        [Fact]
        public void PinRules_LengthCapAndTheThirdWrongTry()
        {
            using (Session first = Session.Start())
            {
                // The field stops at six digits, so the seventh is dropped.
                string seven = Do(first, "wait 2500;" + Licence + ";keys 1234567");
                Assert.Contains("edit_mpin TextView \"123456\"", seven);
                Assert.Contains("Your Pin must be 4-6 characters long", seven);
                // The six-digit PIN 123456 is accepted, so the confirmations of 1234 that follow
                // all fail to match.
                Do(first, "button OK;click btn_createPin");
                Assert.Contains("PIN Should match", Do(first, "keys 1234;click btn_confirm"));
                Assert.Contains("PIN Should match", Do(first, "button OK;keys 1234;click btn_confirm"));
                // The third mismatch brings up the PIN Check dialog, which leads back to the login
                // screen.
                Assert.Contains("\"PIN Check\"", Do(first, "button OK;keys 1234;click btn_confirm"));
                Assert.StartsWith("== LoginActivity", first.Run("button OK"));
                Assert.False(Application.Context.GetSharedPreferences(SellaRen.prefUserData, FileCreationMode.Private).GetBoolean(SellaRen.ISPinSetTrue, false));

                // Signs in again in the same session and sets PIN 1357 for the second start.
                Do(first, "type edt_user " + Alex + ";type edt_password Welcome1;click btn_login;keys 1357;click btn_createPin;keys 1357;click btn_confirm;click pinCreatedTxtBtn");
                using (Session s = Session.Start(first.GatewayUrl, first.DataDir))
                {
                    s.Run("wait 2500");
                    Assert.Contains("Enter Correct Pin", Do(s, "keys 7531;click btn_confirm;button OK;keys 7531;click btn_confirm"));
                    // The third wrong PIN ends PIN login.
                    Assert.Contains("You have exceeded the number of allowed login by PIN attempts", Do(s, "button OK;keys 7531;click btn_confirm"));
                    Assert.StartsWith("== LoginActivity", s.Run("button OK"));
                    // The stored user is cleared, so the next start needs a full sign-in.
                    Assert.Null(Application.Context.GetSharedPreferences(SellaRen.prefUserData, FileCreationMode.Private).GetString(SellaRen.userID, null));
                }
            }
        }

        /// <summary>
        /// A 401 marks the session expired; the app signs in again with the PIN-protected
        /// credentials, and when that fails too it says so.
        /// </summary>
        [Fact]
        public void SessionExpiryOnA401SignsInAgainOrTellsTheUser()
        {
            using (Session s = Session.Start())
            {
                Do(s, LogIn);
                var state = s.Gateway.State;
                // With no sessions, UserOfSession finds nothing for the app's cookie, so the next
                // request is answered with 401.
                state.Sessions.Clear();
                Assert.Contains(state.DealsOf(Alex).First().CustomerName, Do(s, "menu Nav_slideshow;menu Nav_Dashboard"));
                // Signing in again opens exactly one new session for this user.
                Assert.Equal(Alex, state.Sessions.Values.Single());

                state.Sessions.Clear();
                // The stored password no longer matches, so signing in again fails.
                state.Users.Single(u => u.UserName == Alex).Password = "Changed1";
                try
                {
                    string failed = Do(s, "menu Nav_slideshow;menu Nav_Dashboard");
                    Assert.False(SellaRen.isAuthenticated);
                    Assert.Contains(Phone.StringValue("hp_common_serverErrorMessage"), failed);
                    Assert.Empty(state.Sessions);
                }
                finally
                {
                    // Put back for the tests that run after this one.
                    SellaRen.isAuthenticated = true;
                }
            }
        }
    }
}
