/*
 * Drives the app through a scripted Session and checks what its screens show and what it writes to
 * shared preferences. It also calls ConfigSettingCommonCode directly inside Phone.Run to test the
 * selection and commission rules. Commands are strings such as "click id" or "type id text",
 * chained with ';' and run in order by Do. Each test starts its own Session in a using block. The
 * screen tests run LogIn first, because it signs in, accepts the privacy agreement, and creates
 * and confirms a PIN before any menu is reached.
 */
using System.Linq;
using System.Text.RegularExpressions;
using Android.App;
using Android.Content;
using Android.StandIn;
using Android.Support.V4.Content;
using Android.Widget;
using FastPass.Device;
using FastPass.Droid.androidutils;
using FastPass.Droid.view.customviews;
using FastPass.Models;
using FastPass.Utilities;
using Newtonsoft.Json;
using Xunit;

namespace FastPass.Tests.Jobs
{
    /// <summary>
    /// Contact us and settings; then the settings rules the defaults rest on
    /// (ConfigSettingCommonCode: what can be selected together and saved, the commission limit).
    /// </summary>
    public class SettingsJobsTests
    {
        /// <summary>
        /// Test user. It is also the key for the DealsOf and Users lookups in the contact-us test.
        /// </summary>
        const string Alex = "alex.morgan@northwind.example";
        /// <summary>
        /// Four keypad taps that form the PIN. LogIn uses them twice, once to create the PIN and
        /// once to confirm it, so both entries match.
        /// </summary>
        const string Pin = "click btn_keypad1;click btn_keypad3;click btn_keypad5;click btn_keypad7";
        /// <summary>
        /// Full first-run sign-in: waits 2500 ms, types the credentials, scrolls to and accepts the
        /// privacy agreement, then creates and confirms the PIN.
        /// </summary>
        const string LogIn = "wait 2500;type edt_user " + Alex + ";type edt_password Welcome1;click btn_login;scroll webview_PrivacyAgreement;click btn_accept;"
            + Pin + ";click btn_createPin;" + Pin + ";click btn_confirm;click pinCreatedTxtBtn";

        /// <summary>
        /// Runs commands split by ';' and returns the last screen.
        /// </summary>
        static string Do(Session s, string commands)
        {
            // Only the screen from the final Run is returned and earlier ones are dropped, so
            // checking an intermediate screen needs a separate s.Run.
            string screen = null;
            foreach (string command in commands.Split(';'))
            {
                screen = s.Run(command);
            }
            return screen;
        }

        /// <summary>
        /// Opens a private-mode preferences file by name. The tests pair each file name with a key
        /// constant from SellaRen to read what the app saved.
        /// </summary>
        static ISharedPreferences Prefs(string name)
        {
            return Application.Context.GetSharedPreferences(name, FileCreationMode.Private);
        }

        /// <summary>
        /// How the device shows a button painted with the colour resource (selection is a colour).
        /// </summary>
        static string Bg(string colour)
        {
            // GetColor returns an ARGB int, and casting it to uint with the X8 format gives eight
            // hex digits. For example, opaque white prints as FFFFFFFF, which is how the session
            // text shows a background.
            return " [bg #" + ((uint)ContextCompat.GetColor(Application.Context, Phone.IdOf("Color", colour))).ToString("X8") + "]";
        }

        [Fact]
        public void ContactUsNeedsCommentsThenMailsWhatWasTyped()
        {
            using (Session s = Session.Start())
            {
                Do(s, LogIn);
                // Submitting with empty comments shows the comments-required alert and must not
                // queue any mail.
                Assert.Contains("tv_erroralertmessage TextView \"" + Phone.StringValue("TxtCommentsRequired") + "\"", Do(s, "menu nav_help;click btn_submit"));
                Assert.Empty(s.Gateway.State.Outbox);

                // The text includes the live deal count, so its length depends on gateway data.
                // For example, 3 deals gives "Please call me about 3 leases.", which is 30
                // characters and shows as 30/255.
                string comments = "Please call me about " + s.Gateway.State.DealsOf(Alex).Count() + " leases.";
                // OK dismisses the alert first. The counter then shows the typed length against
                // the 255 limit.
                Assert.Contains("tv_chars TextView \"" + comments.Length + "/255\"", Do(s, "button OK;type edit_subject Printers;type edit_comments " + comments));
                Assert.Contains("tv_Head TextView \"" + Phone.StringValue("ContactUsmoreInfoReqSubmit") + "\"", s.Run("click btn_submit"));
                var mail = s.Gateway.State.Outbox.Single();
                var profile = s.Gateway.State.Users.Single(u => u.UserName == Alex).UserProfile;
                // The mail goes from the user to the profile's ContactUsEmail, with "Mobile App-"
                // before the typed subject and the comments as the body unchanged.
                Assert.Equal((Alex, profile.ContactUsEmail, "Mobile App-Printers", comments), (mail.From, mail.ToEmail, mail.Subject, mail.Body));
                Assert.StartsWith("== MainActivity | DashboardFragment", s.Run("button OK"));
            }
        }

        [Fact]
        public void SettingsDefaultsAreSavedAndUsedByTheQuoteScreens()
        {
            using (Session s = Session.Start())
            {
                Do(s, LogIn);
                // The configured US preferences before any change. The expected saved values are
                // derived from these.
                var start = s.Gateway.State.Configurations["US"].UserPreferences;
                // Selected buttons show the green pressed colour and unselected ones grey.
                string green = Bg("btn_green_press"), grey = Bg("colorGrey");

                // Quick quote defaults: Finance off, 24 months and quarterly on, commission 7 half-steps.
                Do(s, "menu nav_setting;click tv_quickquotesettings;click btn_finance;click btn_24Months;click btn_quarterly;pick seekbar 7;click btn_save");
                // Quick quote defaults are stored as a serialized ConfigSettingsResponse string,
                // so they are parsed back before comparing.
                var qq = JsonConvert.DeserializeObject<ConfigSettingsResponse>(Prefs(SellaRen.QQDataPref).GetString(SellaRen.GetQQDataPref, null)).ConfigurationDataset.UserPreferences;
                // Expected result: Finance removed from the types, 24 put first in the terms, and
                // Quarterly appended to the frequencies. For example, start terms "36,48" become
                // "24,36,48".
                Assert.Equal((start.QQLeaseTypes.Replace(",Finance", ""), "24," + start.QQLeaseTerms, start.QQFrequencies + ",Quarterly"), (qq.QQLeaseTypes, qq.QQLeaseTerms, qq.QQFrequencies));
                // Slider position 7 in half-steps is 3.5. It is formatted with the current culture
                // because the saved value is compared as a string.
                string percent = (7 / 2.0).ToString();
                Assert.Equal(percent, Prefs(SellaRen.QQCommission).GetString(SellaRen.GetQQCommission, null));
                // The quick quote screen must reflect the saved defaults in its button colours and
                // commission text.
                string quick = s.Run("menu Nav_slideshow");
                Assert.Contains("btn_finance Button \"Finance\"" + grey, quick);
                Assert.Contains("btn_24 Button \"24\"" + green, quick);
                Assert.Contains("btn_quarterly Button \"Quarterly\"" + green, quick);
                Assert.Contains("tv_commision TextView \"" + percent + "\"", quick);

                // Firm quote defaults: arrears, subscription alone, 24 months on, commission 5 half-steps.
                Do(s, "menu nav_setting;click tv_firmquotesettings;click btn_arrears;click btn_subscription;click btn_twentyfourmonths;pick seekBar 5;click btn_save");
                // Firm quote defaults are stored the same way, in their own preferences file.
                var fq = JsonConvert.DeserializeObject<ConfigSettingsResponse>(Prefs(SellaRen.FQDataPref).GetString(SellaRen.GetFQDataPref, null)).ConfigurationDataset.UserPreferences;
                // Tapping Subscription leaves it as the only type, and 24 is put first in the
                // terms.
                Assert.Equal(("Subscription", "24," + start.FQLeaseTerms), (fq.FQLeaseTypes, fq.FQLeaseTerms));
                // The arrears choice is saved apart from the dataset, as a plain string.
                Assert.Equal("Arrears", Prefs(SellaRen.FQProgram).GetString(SellaRen.GetFQProgram, null));

                // Login options after that return, left at once (its delayed tip check then finds it
                // gone), opened again for the tip; then the tutorial and back.
                Assert.Contains("reset_pin TextView", s.Run("click tv_loginoptions"));
                // Leaving and waiting 500 ms lets the delayed tip check run after the screen is
                // gone, and that must not crash.
                Assert.DoesNotContain("crash:", Do(s, "click iv_back;wait 500"));
                // After the 500 ms wait, the tip's skip button is present.
                Assert.Contains("btn_skip Button", Do(s, "click tv_loginoptions;wait 500"));
                // Skipping the tip, going back and opening the tutorial shows five entries.
                Assert.Contains("lv_tutorials RecyclerView (5 items)", Do(s, "click btn_skip;click iv_back;click tv_tutorial"));
                Assert.StartsWith("== MainActivity | SettingFragments", s.Run("back"));

                // Dashboard rows carry a "#n" suffix. The regex captures the suffix of the
                // Generate Firm Quote row so the same row can be clicked again later.
                string row = Regex.Match(Do(s, "menu Nav_Dashboard"), "tv_action(#\\d+) TextView \"Generate Firm Quote\"").Groups[1].Value;
                string firm = s.Run("click tv_action" + row);
                Assert.Contains("btn_subscription Button \"Subscription\"" + green, firm);
                Assert.Contains("btn_fmw Button \"FMV\"" + grey, firm);
                Assert.Contains("btn_arrears Button \"Arrears\"" + green, firm);
                // Five half-steps shown as 2.5.
                Assert.Contains("versiontxtview TextView \"" + (5 / 2.0) + "\"", firm);
                // With the commission hidden, Next still reads a commission and goes on.
                Assert.Contains("FirmQuoteAddproductFragment", Do(s, "menu nav_setting;click tv_firmquotesettings;click toggle_visible_in_firmquote;click btn_save;menu Nav_Dashboard;click tv_action" + row + ";click txtview_Next"));
            }
        }

        /// <summary>
        /// One tap on a settings row that starts with the selected codes; returns the codes saved.
        /// </summary>
        [Theory]
        [InlineData("type", "FMV,Finance", "Subscription", "Subscription")]
        [InlineData("type", "Subscription", "Finance", "Finance")]
        [InlineData("type", "FMV", "Finance", "FMV,Finance")]
        [InlineData("type", "FMV,Finance", "FMV", "Finance")]
        [InlineData("type", "Subscription", "Subscription", "Subscription")]
        [InlineData("frequency", "Monthly", "Quarterly", "Monthly,Quarterly")]
        [InlineData("frequency", "Monthly,Quarterly", "Monthly", "Quarterly")]
        [InlineData("frequency", "Quarterly", "Quarterly", "Quarterly")]
        [InlineData("term", "36,48", "24", "24,36,48")]
        [InlineData("term", "36,48", "48", "36")]
        public void WhatCanBeSelectedTogetherAndIsSaved(string row, string selected, string tap, string saved)
        {
            using (Session s = Session.Start())
            {
                // Codes in on-screen order, so a code's index is also its button's index.
                string[] codes = row == "type" ? new[] { "FMV", "Finance", "Subscription" } : row == "frequency" ? new[] { "Monthly", "Quarterly" } : new[] { "12", "24", "36", "48", "60" };
                // Filled inside the Phone.Run callback and read by the assertion afterward.
                var result = new ResultReturnLists();
                Phone.Run(() =>
                {
                    var common = new ConfigSettingCommonCode();
                    common.GetId(Application.Context);
                    Button[] buttons = codes.Select(c => new Button(Application.Context, null)).ToArray();
                    // Paints the starting selection from the comma-separated codes. Only the type
                    // row passes the Lease_Term_Val string.
                    common.GetQQButtonSelection(selected, buttons, codes, null, null, null, false, row == "type" ? Phone.StringValue("Lease_Term_Val") : null);
                    // Every tap value in the data is one of the row's codes, so the index is never
                    // -1.
                    int i = System.Array.IndexOf(codes, tap);
                    if (row == "type")
                    {
                        // The screens' handlers: the tapped type, then Subscription (or FMV for Subscription), then the third.
                        int second = i == 2 ? 0 : 2;
                        // Worked cases: tap FMV (0) gives second 2 (Subscription) and third
                        // 3-0-2=1 (Finance); tap Finance (1) gives second 2 and third 0; tap
                        // Subscription (2) gives second 0 and third 1.
                        common.GetLeaseTypeSelection(buttons[i], buttons[second], buttons[3 - i - second], tap);
                    }
                    else
                    {
                        // A frequency tap passes the other frequency button, at 1 - i, so Monthly
                        // 0 pairs with Quarterly 1. A term toggles alone, with null.
                        common.getColorSelction(buttons[i], row == "frequency" ? buttons[1 - i] : null);
                    }
                    // Only the row under test gets its buttons and the others get empty arrays, so
                    // the joined result should hold only this row's codes.
                    result = common.SaveData(row == "type" ? buttons : new Button[0], codes, row == "term" ? buttons : new Button[0], codes, row == "frequency" ? buttons : new Button[0], codes);
                });
                // Joins types, then terms, then frequencies. For example, terms "36,48" with a tap
                // on 24 expect "24,36,48".
                Assert.Equal(saved, string.Join(",", result.LeaseTypes.Concat(result.LeaseTerms).Concat(result.Frequencies)));
            }
        }

        /// <summary>
        /// The commission limit (slider maximum) and whether the slider shows, set at login from the
        /// pricing and the user's access level (FMV maximum 10, partner default 4).
        /// </summary>
        [Theory]
        [InlineData("10", "N", "N", "Y", "Y", "3", "10", false)]
        [InlineData("10", "Y", "N", "Y", "Y", "3", "10", true)]
        [InlineData("10", "Y", "Y", "Y", "Y", "3", "3", true)]
        [InlineData("10", "Y", "Y", "Y", "Y", "7", "4", true)]
        [InlineData("10", "Y", "Y", "Y", "N", "3", "0", false)]
        [InlineData("10", "Y", "Y", "N", "Y", "3", "3", false)]
        [InlineData("30", "Y", "Y", "N", "N", "3", "4", true)]
        [InlineData("40", "N", "Y", "N", "N", "3", "10", true)]
        public void CommissionLimitFollowsPricingAndAccessLevel(string level, string partnerUplift, string overrideCountry, string visible, string apply, string userPercent, string limit, bool shown)
        {
            using (Session s = Session.Start())
            {
                // The JSON round trip gives a separate copy, so these edits leave the gateway's
                // configuration unchanged.
                var dataset = JsonConvert.DeserializeObject<ConfigurationDataset>(JsonConvert.SerializeObject(s.Gateway.State.Configurations["US"]));
                dataset.UserProfile = new UserProfile { UserContactAccessLevelCd = level };
                dataset.Pricing.TurnOnUpliftForPartner = partnerUplift;
                dataset.Pricing.OverrideCountryUpliftRules = overrideCountry;
                dataset.Pricing.UpliftVisibleForGeneralUser = visible;
                dataset.Pricing.ApplyUpliftToGeneralUser = apply;
                dataset.Pricing.GeneralUserDefaultUpliftPercentage = userPercent;
                // Commit writes synchronously, so SetDefaultValue reads this edited configuration.
                Prefs(SellaRen.ConfigData).Edit().PutString(SellaRen.getConfigData, JsonConvert.SerializeObject(new ConfigSettingsResponse { ConfigurationDataset = dataset })).Commit();
                // The default commission starts at FMVMaxUplift. Rows with partner uplift off
                // expect it as the limit, 10.
                CommonClass.DefaultCommission = (decimal)dataset.Pricing.FMVMaxUplift.Value;
                Phone.Run(() => new ConfigSettingCommonCode().SetDefaultValue(Application.Context));
                // The boolean fallback is !shown, so a missing key fails instead of matching. For
                // example, level 10 with every flag Y expects limit 3 for user percent 3 but 4 for
                // percent 7.
                Assert.Equal((limit, shown), (Prefs(SellaRen.ConfigData).GetString(SellaRen.DefaultCommission, null), Prefs(SellaRen.QQCommission).GetBoolean(SellaRen.GetQQCommisionSelected, !shown)));
            }
        }
    }
}
