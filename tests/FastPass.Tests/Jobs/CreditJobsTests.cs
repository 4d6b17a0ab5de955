using System.IO;
using System.Linq;
using FastPass.Device;
using FastPass.Gateway;
using Xunit;

namespace FastPass.Tests.Jobs
{
    /// <summary>
    /// The credit application and its additional documents, worked on the device as a user does.
    /// </summary>
    public class CreditJobsTests
    {
        /// <summary>
        /// Partner search, the customer picked by name search, the amount, submit ({0} partner text,
        /// {1} customer text, {2} amount).
        /// </summary>
        private static readonly string[] Apply =
        {
            "menu bottom_creditApps", "click svLoc", "type svLoc {0}", "wait 1500", "pick lv_showList 0",
            "type sv_CustSearch {1}", "wait 1500", "pick lv_CustSearch 0",
            "type customeroverview_et_totalFinanceAmount {2}", "click customeroverview_btn_submit",
        };

        /// <summary>
        /// A new install logged in (licence accepted, PIN 1357 set) and on the dashboard.
        /// </summary>
        private static Session LoggedIn()
        {
            Session session = Session.Start();
            GatewayUser user = session.Gateway.State.Users.First(u => u.UserProfile != null);
            foreach (string command in new[] { "wait 2500", "type edt_user " + user.UserName, "type edt_password " + user.Password,
                "click btn_login", "scroll webview_PrivacyAgreement", "click btn_accept" })
            {
                session.Run(command);
            }
            foreach (string button in new[] { "createPin", "confirm" })
            {
                foreach (string key in new[] { "1", "3", "5", "7" })
                {
                    session.Run("click btn_keypad" + key);
                }
                session.Run("click btn_" + button);
            }
            Assert.StartsWith("== MainActivity | DashboardFragment", session.Run("click pinCreatedTxtBtn"));
            return session;
        }

        /// <summary>
        /// A new customer for a partner picked by search; a postal code of the wrong form gets
        /// the address check's message; the request sent carries what was typed, its decision and
        /// reference are shown, and the deal is on the dashboard under the picked partner.
        /// </summary>
        [Fact]
        public void NewCustomerApplicationIsDecidedAndListedOnTheDashboard()
        {
            using (Session s = LoggedIn())
            {
                foreach (string command in new[] { "menu bottom_creditApps", "click svLoc", "type svLoc fab", "wait 1500",
                    "pick lv_showList 0", "click btn_add_cust", "type et_TaxRegId 77-1234567", "type et_customerName Litware Labs",
                    "type et_streetAddress 12 Elm St", "type et_city Seattle", "pick state 6", "type et_zipCode 9810",
                    "type et_TotalFinanceAmount 180000" })
                {
                    s.Run(command);
                }
                int deals = s.Gateway.State.Deals.Count;
                Assert.Contains("Postal code '9810' is not valid for US.", s.Run("click btn_submit"));
                Assert.Equal(deals, s.Gateway.State.Deals.Count);

                s.Run("button OK");
                s.Run("type et_zipCode 98101");
                string decided = s.Run("click btn_submit");
                Deal deal = s.Gateway.State.Deals.Last();
                GatewayCustomer customer = s.Gateway.State.Customers.Single(c => c.CustomerID == deal.CustomerID);
                Assert.Equal(("Litware Labs", "77-1234567", "12 Elm St", "Seattle", "WA", "98101"),
                    (customer.CustomerName, customer.UID, customer.Address.AddressLine1, customer.Address.City, customer.Address.StateISO2Code, customer.Address.PostalCode));
                Assert.Equal((180000m, "Fabrikam Print Solutions", "CREDIT REQUEST APPROVED"), (deal.RequestedDealAmount, deal.PartnerName, deal.Status));
                Assert.Contains("tv_Head TextView \"" + deal.DecisionDescription + "\"", decided);
                Assert.Contains("Your reference: " + deal.ApplicationRef, decided);

                string dashboard = s.Run("button OK");
                Assert.StartsWith("== MainActivity | DashboardFragment", dashboard);
                Assert.Contains("tv_title#0 TextView \"Litware Labs\"\n      tv_description#0 TextView \"Fabrikam Print Solutions\"\n"
                    + "      tv_firmquote#0 TextView \"CREDIT REQUEST APPROVED $180,000\"", dashboard);
            }
        }

        /// <summary>
        /// Additional documents after a submit that needs them: Next with nothing chosen and None without a saved
        /// comment are refused with their messages; then a file attached, a photo and None with a
        /// comment are uploaded, the success dialog shows and the deal moves to MORE INFO PROVIDED.
        /// </summary>
        [Fact]
        public void DocumentsForAMoreInfoDealAreUploadedAndMoveIt()
        {
            using (Session s = LoggedIn())
            {
                foreach (string command in Apply)
                {
                    s.Run(string.Format(command, "nor", "wide", 400000));
                }
                s.Run("button OK");
                Deal deal = s.Gateway.State.Deals.Last();
                Assert.Equal(("MORE INFO REQUIRED", 3), (deal.Status, deal.DocumentsNeeded.Count));
                string[] needed = deal.DocumentsNeeded.Select(d => d.CreditAppDocDescription).ToArray();

                Assert.Contains("tv_pleaseselect TextView \"Please select either\"", s.Run("click tv_action#0"));
                Assert.Contains("Please attach a document, take a photo or choose None with a comment.", s.Run("click btnNext"));
                s.Run("button OK");
                string file = Path.Combine(s.DataDir, "statement.pdf"), photo = Path.Combine(s.DataDir, "photo.ppm");
                File.WriteAllText(file, "%PDF-1.4 March statement");
                File.WriteAllText(photo, "P3 1 1 255 16 32 48");
                foreach (string command in new[] { "click btn_Attach_BS", "choose " + file, "type Edit_Comments_BS March",
                    "click btn_TakePhoto_TR", "choose " + photo, "type Edit_Comments_TR Front page", "click btn_NoDoc_PA" })
                {
                    s.Run(command);
                }
                Assert.Contains("Please add a comment for " + needed[2], s.Run("click btnNext"));
                s.Run("button OK");
                s.Run("type Edit_Add_Comments_PA Moved in May");
                s.Run("click btn_AddComment_PA");

                Assert.Contains("Your documents were uploaded successfully.", s.Run("click btnNext"));
                Assert.Equal(("MORE INFO PROVIDED", 0), (deal.Status, deal.DocumentsNeeded.Count));
                Assert.Equal(File.ReadAllBytes(file), deal.Files.Single(f => f.FileName == "statement.pdf").FileContent.Select(b => (byte)b));
                Assert.Equal("Front page", deal.Files.Single(f => f.FileName.StartsWith("IMG_")).FileDescription);
                Assert.Equal("Moved in May", deal.Files.Single(f => f.FileName == "NoDocument").FileDescription);
                // Each upload carries the request ids the status call gave.
                Assert.All(deal.Files, f => Assert.Equal((deal.RequestId, deal.RequestId), (f.RequestId, f.ObvoriaCreditRequestId)));
                Assert.Contains("tv_firmquote#0 TextView \"MORE INFO PROVIDED $400,000\"", s.Run("click tv_label"));
            }
        }

        /// <summary>
        /// The new customer form: submit with nothing typed flags every shown field (the postal code
        /// field, hidden for a US user, is not flagged) and sends nothing; typing clears a field's
        /// flag; the installation address is summed up from its parts.
        /// </summary>
        [Fact]
        public void NewCustomerFormFlagsEmptyFieldsAndSumsUpTheInstallAddress()
        {
            using (Session s = LoggedIn())
            {
                foreach (string command in new[] { "menu bottom_creditApps", "click svLoc", "type svLoc nor", "wait 1500",
                    "pick lv_showList 0", "click btn_add_cust" })
                {
                    s.Run(command);
                }
                int deals = s.Gateway.State.Deals.Count;
                string blank = s.Run("click btn_submit");
                foreach (string label in new[] { "tv_TaxRegId", "tv_customerName", "tv_streetaddress", "tv_city", "tv_state", "tv_zipcode",
                    "tv_TotalFinanceAmountError" })
                {
                    Assert.Contains("\n  " + label + " TextView \"", blank);
                }
                Assert.Contains("tv_TaxRegId TextView \"Please enter a valid EIN\"", blank);
                Assert.DoesNotContain("tv_PostalCode", blank);
                Assert.Equal(deals, s.Gateway.State.Deals.Count);
                Assert.DoesNotContain("tv_city", s.Run("type et_city Tacoma"));

                foreach (string command in new[] { "click btn_addInstallAddress", "type et_addStreetAddress 5 Dock Rd",
                    "type et_addCity Tacoma", "pick innercard_state 6", "type et_addZipCode 98402" })
                {
                    s.Run(command);
                }
                Assert.Contains("tv_FinalAddress TextView \"5 Dock Rd, Tacoma, Washington, 98402\"", s.Run("click img_upArrow"));
            }
        }
    }
}
