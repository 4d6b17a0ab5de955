/*
 * Tests the firm quote screens from the dashboard. Each test logs in a new install through
 * Dashboard, finds the row whose next action has a given label, and sends Run commands from there.
 * It then checks two things: the screen text each command returns, and the gateway's in-memory
 * Deals, Quotes and Customers that the device's calls change. Quotes are found by the deal's
 * ApplicationRef.
 */
using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using FastPass.Device;
using Xunit;

namespace FastPass.Tests.Jobs
{
    /// <summary>
    /// The firm quote and accepting a firm quote, worked on the device from the dashboard of
    /// the first user of the gateway's data.
    /// </summary>
    public class FirmQuoteJobsTests
    {
        /// <summary>
        /// A new install logged in with a new PIN, on the dashboard; row is the index of the first
        /// deal whose next action is the given label.
        /// </summary>
        private static Session Dashboard(string action, out int row)
        {
            Session s = Session.Start();
            var user = s.Gateway.State.Users.First(u => u.UserProfile != null);
            // Only the last command's output is kept: the dashboard shown after pinCreatedTxtBtn.
            string screen = "";
            foreach (string command in new[] { "wait 2500", "type edt_user " + user.UserName, "type edt_password " + user.Password, "click btn_login",
                "scroll webview_PrivacyAgreement", "click btn_accept", "click btn_keypad1", "click btn_keypad3", "click btn_keypad5", "click btn_keypad7",
                "click btn_createPin", "click btn_keypad1", "click btn_keypad3", "click btn_keypad5", "click btn_keypad7", "click btn_confirm", "click pinCreatedTxtBtn" })
            {
                screen = s.Run(command);
            }
            // The capture is the row index in "tv_action#N". If no row has the label, the group is
            // empty and int.Parse throws, so the test fails here.
            row = int.Parse(Regex.Match(screen, "tv_action#(\\d+) TextView \"" + action + "\"").Groups[1].Value);
            return s;
        }

        /// <summary>
        /// Prices a quote from two product lines after a refused first total, then writes its PDF
        /// and deletes it.
        /// </summary>
        [Fact]
        public void FirmQuoteIsPricedFromTheProductsThenPrintedAndDeleted()
        {
            using (Session s = Dashboard("Generate Firm Quote", out int row))
            {
                // The quote assertions below look the quote up by this deal's ApplicationRef.
                var deal = s.Gateway.State.Deals.First(d => d.Status == "CREDIT REQUEST APPROVED" && d.Owner == s.Gateway.State.Users[0].UserName);
                string screen = s.Run("click tv_action#" + row);
                Assert.Contains("btn_finance Button", screen);
                // Finance only, 36 months, quarterly in advance, 2.5 % commission.
                foreach (string command in new[] { "click btn_fmw", "click btn_48", "click btn_60", "click btn_quaterly", "click btn_monthly", "pick seekBar 5", "click txtview_Next",
                    "type inputSearch Desk", "pick listView1 0", "type Amount 2", "type etPrice 400", "click tv_Addproduct" })
                {
                    screen = s.Run(command);
                }
                // 2 desks at 400 show a line of $800.
                Assert.Contains("\"$800\"", screen);
                // A total of 800 is refused with a minimum-amount message; OK dismisses it.
                Assert.Contains("less than 1,000.00", s.Run("click Calculate"));
                s.Run("button OK");
                // 30 at 1250 adds 37,500, giving the 38,300 total checked below.
                foreach (string command in new[] { "type inputSearch Note", "pick listView1 0", "type Amount 30", "type etPrice 1250", "click tv_Addproduct" })
                {
                    screen = s.Run(command);
                }
                screen = s.Run("click Calculate");

                var quote = s.Gateway.State.Quotes.Single(q => q.ApplicationRef == deal.ApplicationRef);
                Assert.Equal(("FairMarketValue", "BeginPeriod", "36", 2.5m, 38300m), (quote.Firm.Type, quote.Firm.PaymentTerm, quote.Firm.LeaseTerm, quote.Firm.MarginUpliftPercentage, quote.Total));
                // The quarterly rate is 0.075 / 4 = 0.01875 and the uplifted amount is 38300 ×
                // 1.025 = 39,257.5. The annuity runs over 12 quarters of a 36-month term, and
                // dividing by (1 + i) makes it payable in advance, about 3,616.
                double i = 0.075 / 4, payment = 38300 * 1.025 * i / (1 - Math.Pow(1 + i, -12)) / (1 + i);
                // The expected text uses the current culture's "N2" grouping, followed by "/".
                Assert.Contains("\"$" + payment.ToString("N2") + "/\"", screen);
                Assert.Contains("tv_FMVLeaseType_new#0 TextView \"Finance\"", screen);
                Assert.Contains("tv_freq_new#0 TextView \"Quarterly\"", screen);
                Assert.Equal("FIRM QUOTE IN PROGRESS", deal.Status);

                s.Run("click iv_show#0");
                // The returned screen names the written file and its MIME type.
                Assert.Contains("Quote_" + quote.Id + ".pdf application/pdf", s.Run("click tv_createPDF#0"));
                Assert.True(File.Exists(Path.Combine(s.DataDir, "external", "Quote_" + quote.Id + ".pdf")));
                // Deleting the only quote empties the list, removes it from the gateway and
                // returns the deal to CREDIT REQUEST APPROVED.
                Assert.Contains("rvQuoteRecyclerList RecyclerView (0 items)", s.Run("click tv_delete#0"));
                Assert.DoesNotContain(s.Gateway.State.Quotes, q => q.ApplicationRef == deal.ApplicationRef);
                Assert.Equal("CREDIT REQUEST APPROVED", deal.Status);
            }
        }

        /// <summary>
        /// Accepts the saved firm quote for a contact of the deal's customer and checks the signer
        /// sent and the new deal status.
        /// </summary>
        [Fact]
        public void AcceptingASavedQuoteForACustomerContactMakesTheLeaseDocumentsAvailable()
        {
            using (Session s = Dashboard("Quote List", out int row))
            {
                var state = s.Gateway.State;
                var deal = state.Deals.First(d => d.Status == "FIRM QUOTE IN PROGRESS" && d.Owner == state.Users[0].UserName);
                // Single throws unless the deal has exactly one FQ quote.
                var quote = state.Quotes.Single(q => q.Kind == "FQ" && q.ApplicationRef == deal.ApplicationRef);
                // The first contact is listed as entry 1 in the contact picker, which is why index
                // 1 is picked below.
                var contact = state.Customers.Single(c => c.CustomerID == deal.CustomerID).Contacts[0];
                // Left before its delayed tip is due, the quote list does not crash.
                s.Run("click tv_action#" + row); s.Run("back");
                Assert.DoesNotContain("crash:", s.Run("wait 3000"));
                string screen = s.Run("click tv_action#" + row);
                Assert.Contains("\"" + quote.Firm.LeaseTerm + " Months\"", screen);
                Assert.Contains("1 " + contact.FirstName + " " + contact.LastName, s.Run("click tv_Accept#0"));
                screen = s.Run("click tv_save");
                // Saving with no contact chosen flags four customer fields.
                Assert.Equal(4, Regex.Matches(screen, "txt_err_customer\\w+ TextView").Count);
                s.Run("pick sp_customercontact 1");
                Assert.Contains("tv_Head TextView \"Success\"", s.Run("click tv_save"));

                Assert.True(quote.Accepted);
                // The phone text is parsed to a long to compare with the numeric signer phone.
                Assert.Equal((contact.EmailAddress, long.Parse(contact.PhoneNumber)), (quote.Signer.Email, quote.Signer.PhoneNumber));
                Assert.Equal("LEASE DOCS AVAILABLE FOR EXECUTION", deal.Status);
                s.Run("button OK");
                // Going to another screen and back makes the dashboard show again with the deal's
                // new state.
                s.Run("menu Nav_slideshow");
                // The backreference ties the status and the action label to the same row index;
                // the amount uses "N0".
                Assert.Matches("tv_firmquote#(\\d+) TextView \"LEASE DOCS AVAILABLE FOR EXECUTION \\$" + deal.RequestedDealAmount.ToString("N0") + "\"\\s+tv_action#\\1 TextView \"Print Lease Documents\"", s.Run("menu Nav_Dashboard"));
            }
        }

        /// <summary>
        /// A typed signer needs every field and an e-mail address of the usual form; the phone
        /// number is sent without its spaces and dashes.
        /// </summary>
        [Fact]
        public void TypedSignerNeedsAllFieldsAndAWellFormedEmail()
        {
            using (Session s = Dashboard("Quote List", out int row))
            {
                s.Run("click tv_action#" + row);
                s.Run("click tv_Accept#0");
                // Each of the first four rows leaves one field empty or badly formed and expects
                // only that field's flag. The last row is valid despite mixed case, a plus sign,
                // an apostrophe and mixed separators.
                var cases = new[]
                {
                    ("", "Lee", "ann.lee@adventure-works.example", "425 555 0199", "firstname"),
                    ("Ann", "", "ann.lee@adventure-works.example", "425 555 0199", "lastname"),
                    ("Ann", "Lee", "ann.lee@adventure", "425 555 0199", "email"),
                    ("Ann", "Lee", "ann.lee@adventure-works.example", "", "phone"),
                    ("Ann", "O'Neil", "Ann.ONeil+fq@Adventure-Works.EXAMPLE", "425-555 0199", null),
                };
                string screen = "";
                // All four fields are retyped on each pass, so nothing carries over from the row
                // before.
                foreach (var (first, last, email, phone, error) in cases)
                {
                    s.Run("type edt_firstname " + first);
                    s.Run("type edt_lastname " + last);
                    s.Run("type edt_email " + email);
                    s.Run("type edt_phone " + phone);
                    screen = s.Run("click tv_save");
                    var shown = Regex.Matches(screen, "txt_err_customer(\\w+) TextView").Select(m => m.Groups[1].Value);
                    // A null error means no field may be flagged.
                    Assert.Equal(error == null ? new string[0] : new[] { error }, shown);
                }
                Assert.Contains("\"Success\"", screen);
                var signer = s.Gateway.State.Quotes.Single(q => q.Accepted && q.Signer?.LastName == "O'Neil").Signer;
                // "425-555 0199" arrives as 4255550199, and the e-mail keeps its case.
                Assert.Equal(("Ann.ONeil+fq@Adventure-Works.EXAMPLE", 4255550199L), (signer.Email, signer.PhoneNumber));
            }
        }

        /// <summary>
        /// The app's lease types go out under the server's codes (Finance as FairMarketValue,
        /// Subscription as FMVWithPurchase), Monthly and Quarterly as EndPeriod and BeginPeriod,
        /// and come back as the app's labels; a total up to the approved amount is priced, one
        /// unit more cannot be added.
        /// </summary>
        [Theory]
        [InlineData("btn_finance", "FMV", "FMV")]
        [InlineData("btn_subscription", "Subscription", "FMVWithPurchase")]
        public void LeaseTypesTravelUnderTheServerCodesUpToTheApprovedAmount(string click, string label, string code)
        {
            using (Session s = Dashboard("Generate Firm Quote", out int row))
            {
                var deal = s.Gateway.State.Deals.First(d => d.Status == "CREDIT REQUEST APPROVED" && d.Owner == s.Gateway.State.Users[0].UserName);
                // Truncating division: an approved 250,000 gives 250 units at $1,000, and 251
                // would exceed it.
                int units = (int)(deal.ApprovedAmount / 1000);
                // Quarterly is added alongside monthly here, which yields two quotes, one per
                // payment timing.
                foreach (string command in new[] { "click tv_action#" + row, "click " + click, "click btn_48", "click btn_60", "click btn_quaterly", "click txtview_Next",
                    "type inputSearch Print", "pick listView1 0", "type etPrice 1000", "type Amount " + (units + 1) })
                {
                    s.Run(command);
                }
                Assert.Contains("tv_Addproduct TextView \"+ Add Item\" [disabled]", s.Run("show"));
                s.Run("type Amount " + units);
                s.Run("click tv_Addproduct");
                string screen = s.Run("click Calculate");

                // Ordering by PaymentTerm puts BeginPeriod before EndPeriod.
                var quotes = s.Gateway.State.Quotes.Where(q => q.ApplicationRef == deal.ApplicationRef).OrderBy(q => q.Firm.PaymentTerm).ToList();
                Assert.Equal(new[] { (code, "BeginPeriod", deal.ApprovedAmount), (code, "EndPeriod", deal.ApprovedAmount) }, quotes.Select(q => (q.Firm.Type, q.Firm.PaymentTerm, q.Total)));
                Assert.Equal(2, Regex.Matches(screen, "tv_FMVLeaseType_new#\\d TextView \"" + label + "\"").Count);
                Assert.Contains("tv_freq_new#0 TextView \"Monthly\"", screen);
                // The quarterly quote is the second row.
                Assert.Contains("tv_freq_new#1 TextView \"Quarterly\"", screen);
            }
        }
    }
}
