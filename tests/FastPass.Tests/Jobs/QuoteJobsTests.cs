using System;
using System.Globalization;
using System.IO;
using System.Linq;
using FastPass.Device;
using FastPass.Droid.androidutils;
using FastPass.Gateway;
using Newtonsoft.Json;
using Xunit;

namespace FastPass.Tests.Jobs
{
    /// <summary>
    /// Quick quote, detail quote, saved quotes, and the quick quote rules they rest on.
    /// </summary>
    public class QuoteJobsTests
    {
        const string User = "alex.morgan@northwind.example";

        /// <summary>
        /// Starts the app on a fresh phone, logs the partner user in with a new PIN and opens
        /// the drawer or bottom bar item given; then the payment the gateway's rules give.
        /// </summary>
        static Session Open(string menu)
        {
            var s = Session.Start();
            var user = s.Gateway.State.Users.First(u => u.UserName == User);
            foreach (string line in new[] { "wait 2500", "type edt_user " + user.UserName, "type edt_password " + user.Password, "click btn_login", "scroll webview_PrivacyAgreement", "click btn_accept" }
                .Concat(Enumerable.Repeat("click btn_keypad1", 4)).Append("click btn_createPin").Concat(Enumerable.Repeat("click btn_keypad1", 4))
                .Concat(new[] { "click btn_confirm", "click pinCreatedTxtBtn", "menu " + menu, "wait 1500" }))
            {
                s.Run(line);
            }
            return s;
        }

        /// <summary>
        /// A monthly level payment of principal over months at the lease type's rate, less its residual.
        /// </summary>
        static decimal Monthly(GatewayState state, string type, decimal principal, int months)
        {
            var t = state.LeaseTypes.First(x => x.Code == type);
            double i = (double)t.AnnualRatePercent / 1200;
            double financed = (double)principal - (double)(principal * t.ResidualPercent / 100) / Math.Pow(1 + i, months);
            return Math.Round((decimal)(financed * i / (1 - Math.Pow(1 + i, -months))), 2);
        }

        /// <summary>
        /// A total under the minimum deal size is refused; the amounts typed are priced for the
        /// chosen type and term, the PDF is the priced quote and Apply for credit opens the application.
        /// </summary>
        [Fact]
        public void QuickQuotePricesTheTypedAmounts()
        {
            using var s = Open("Nav_slideshow");
            // The first use shows the tutorial.
            Assert.Contains("btn_skip Button \"Skip\"", s.Show());
            var state = s.Gateway.State;
            decimal min = decimal.Parse(state.Configurations["US"].Pricing.MinLocalDealSize, CultureInfo.InvariantCulture);
            s.Run("click btn_48");
            s.Run("click btn_fmw");
            s.Run("click btn_next");
            s.Run("type qc_et_hardware " + (min - 1));
            Assert.Contains("cannot be less than " + min.ToString("N2", CultureInfo.InvariantCulture), s.Run("click qc_btn_Calculate"));
            s.Run("button OK");
            s.Run("type qc_et_hardware 10000");
            s.Run("type qc_et_printer 2000");
            s.Run("type qc_et_services 1000");

            string result = s.Run("click qc_btn_Calculate");
            var quote = state.QuotesOf(User).Last(q => q.Kind == "QQ");
            Assert.Equal(13000, quote.Total);
            Assert.Contains("tv_totalAmt TextView \"$13,000\"", result);
            Assert.Contains("quoteRecyclerView RecyclerView (1 items)", result);
            Assert.Contains("tv_amount#0 TextView \"$" + Monthly(state, "FINANCE", 13000, 36).ToString("N2", CultureInfo.InvariantCulture) + "/\"", result);
            Assert.Contains("Quote_" + quote.Id + ".pdf", s.Run("click createPDFBtn"));
            Assert.StartsWith("== MainActivity | CreditAppPagerFragment", s.Run("click tv_apply#0"));
            Assert.Equal("13000", CreditAppCommon.QQApplyCredit_TotalFinanceAmount);
        }

        /// <summary>
        /// Leaving Quick Quote within the second before the second page's tutorial shows leaves the
        /// app running.
        /// </summary>
        [Fact]
        public void LeavingQuickQuoteBeforeItsTutorialShows()
        {
            using var s = Open("Nav_slideshow");
            s.Run("click btn_skip");
            s.Run("click btn_next");
            s.Run("back");
            Assert.DoesNotContain("crash:", s.Run("wait 1500"));
        }

        /// <summary>
        /// The first page needs a term; the total must stay under the maximum deal size; services
        /// may be at most the configured share (30%) of the total, the share itself is allowed.
        /// </summary>
        [Fact]
        public void QuickQuoteRefusesMissingTermLargeTotalAndTooMuchServices()
        {
            using var s = Open("Nav_slideshow");
            var pricing = s.Gateway.State.Configurations["US"].Pricing;
            decimal max = decimal.Parse(pricing.MaxLocalDealSize, CultureInfo.InvariantCulture);
            s.Run("click btn_36");
            s.Run("click btn_48");
            Assert.Contains("Please select a lease term to continue.", s.Run("click btn_next"));
            s.Run("button OK");
            s.Run("click btn_36");
            s.Run("click btn_next");
            s.Run("type qc_et_hardware " + (max + 1));
            Assert.Contains("cannot be more than " + max.ToString("N2", CultureInfo.InvariantCulture), s.Run("click qc_btn_Calculate"));
            s.Run("button OK");
            decimal services = 100 * pricing.MaxFMVSoftware.Value;
            s.Run("type qc_et_hardware " + (10000 - services));
            s.Run("type qc_et_services " + (services + 1));
            Assert.Contains("services and other amount is above the allowed share", s.Run("click qc_btn_Calculate"));
            s.Run("button OK");
            s.Run("type qc_et_services " + services);
            Assert.Contains("tv_totalAmt TextView \"$10,000\"", s.Run("click qc_btn_Calculate"));
        }

        /// <summary>
        /// Repayment mode prices the FactorBasis amount and shows, per type and term, what the typed
        /// repayment finances: repayment / (payment per unit), whole amounts without decimals.
        /// </summary>
        [Fact]
        public void RepaymentShowsTheAmountEachOptionFinances()
        {
            using var s = Open("Nav_slideshow");
            var state = s.Gateway.State;
            decimal basis = decimal.Parse(state.Configurations["US"].Pricing.FactorBasis, CultureInfo.InvariantCulture);
            s.Run("click tv_repayment");
            s.Run("click btn_next");
            Assert.Contains("btn_Repay_Calculate TextView \"CALCULATE\" [disabled]", s.Show());
            s.Run("type et_repayment_amt 500");
            string result = s.Run("click btn_Repay_Calculate");
            Assert.Contains("tv_totalAmt TextView \"$500\"", result);
            foreach (string type in new[] { "FMV", "FINANCE" })
            {
                foreach (int months in new[] { 36, 48 })
                {
                    decimal financed = Math.Round(500 / (Monthly(state, type, basis, months) / basis), 2);
                    Assert.Contains("TextView \"$" + financed.ToString(financed % 1 == 0 ? "N0" : "N2", CultureInfo.InvariantCulture) + "\"", result);
                }
            }
        }

        /// <summary>
        /// On a device whose culture writes amounts with a decimal comma, the typed amounts are
        /// shown in that culture and read back as the same numbers for pricing.
        /// </summary>
        [Fact]
        public void AmountsRoundTripInTheDeviceCulture()
        {
            CultureInfo before = CultureInfo.CurrentCulture;
            CultureInfo.CurrentCulture = new CultureInfo("de-DE");
            try
            {
                using var s = Open("Nav_slideshow");
                foreach (string line in new[] { "click btn_next", "type qc_et_hardware 10000", "type qc_et_printer 2000", "type qc_et_services 1000" })
                {
                    s.Run(line);
                }
                string result = s.Run("click qc_btn_Calculate");
                Assert.Equal(13000, s.Gateway.State.QuotesOf(User).Last(q => q.Kind == "QQ").Total);
                Assert.Contains("tv_totalAmt TextView \"$13.000\"", result);
            }
            finally
            {
                CultureInfo.CurrentCulture = before;
            }
        }

        /// <summary>
        /// Products typed on the second page are priced on their total; saving needs a customer
        /// name and stores the quote under it, listed first among the saved quotes.
        /// </summary>
        [Fact]
        public void DetailQuotePricesTheProductsAndSavesTheQuote()
        {
            using var s = Open("nav_detailquote");
            var state = s.Gateway.State;
            Assert.StartsWith("== MainActivity | DetailQuotePagerFragment, DetailQuoteFragment", s.Show());
            // A 3% commission, which each of the two selected lease types carries.
            s.Run("pick seekBar 6");
            s.Run("click btn_next_quote");
            foreach (var (search, quantity, price) in new[] { ("note", 10, 1500), ("print", 2, 800) })
            {
                s.Run("type search " + search);
                s.Run("pick listView1 0");
                s.Run("type et_Amount " + quantity);
                s.Run("type et_Value " + price);
                s.Run("click tv_Addproduct");
            }

            string result = s.Run("click btn_calculate");
            Assert.Contains("tv_totalAmt TextView \"$16,600\"", result);
            foreach (string type in new[] { "FMV", "FINANCE" })
            {
                Assert.Contains("\"$" + Monthly(state, type, 16600 * 1.03m, 48).ToString("N2", CultureInfo.InvariantCulture) + "/\"", result);
            }
            Assert.Contains("Please enter a customer name.", s.Run("click tv_Save"));
            s.Run("button OK");
            s.Run("type et_CustomerName Tailspin Toys");
            Assert.Contains("Your quote was saved successfully.", s.Run("click tv_Save"));
            var saved = state.QuotesOf(User).Last(q => q.Kind == "DQQ" && q.Saved);
            Assert.Equal(("Tailspin Toys", 16600m), (saved.CustomerName, saved.Total));
            s.Run("button OK");
            string list = s.Run("menu Nav_firmqoute");
            Assert.Contains("tv_CustomerName#0 TextView \"Tailspin Toys\"", list);
            Assert.Contains("tv_LeaseType#0 TextView \"FMV,Finance\"", list);
        }

        /// <summary>
        /// The saved detail quotes are listed; a row's PDF is that quote, Edit reopens its
        /// products and Delete removes it from the server.
        /// </summary>
        [Fact]
        public void SavedQuotesListPrintEditAndDelete()
        {
            // Opened after Detail Quote, whose configuration defaults the edit must not show.
            using var s = Open("nav_detailquote");
            var quote = s.Gateway.State.QuotesOf(User).Single(q => q.Kind == "DQQ" && q.Saved);
            // An older copy, listed second, which stays when the first is deleted.
            var copy = JsonConvert.DeserializeObject<Quote>(JsonConvert.SerializeObject(quote));
            copy.Id = s.Gateway.State.NewId();
            copy.Modified = quote.Modified.AddDays(-1);
            s.Gateway.State.Quotes.Add(copy);
            s.Run("menu Nav_firmqoute");
            string list = s.Run("wait 1500");
            Assert.Contains("tv_CustomerName#0 TextView \"" + quote.CustomerName + "\"", list);
            Assert.Contains("tv_DealAmount#0 TextView \"$" + quote.Total.ToString("N0", CultureInfo.InvariantCulture) + "\"", list);
            s.Run("click tv_CreatePDF#0");
            string pdf = Path.Combine(s.DataDir, "external", "Quote_" + quote.Id + ".pdf");
            Assert.Contains("Detail quote " + quote.Id, File.ReadAllText(pdf));
            s.Run("click img_ShowEditDealteTemplate#0");
            Assert.Contains("btn_four_eight Button \"48\" [bg #FF000000]", s.Run("click tv_Edit#0"));
            decimal products = quote.Products.Sum(p => p.UnitPrice * p.Quantity);
            Assert.Contains("text_TFA_val TextView \"$" + products.ToString("N0", CultureInfo.InvariantCulture) + "\"", s.Run("click btn_next_quote"));
            // A second edit shows the same products and total, not the first edit's added again.
            s.Run("menu Nav_firmqoute");
            s.Run("click img_ShowEditDealteTemplate#0");
            s.Run("click tv_Edit#0");
            Assert.Contains("text_TFA_val TextView \"$" + products.ToString("N0", CultureInfo.InvariantCulture) + "\"", s.Run("click btn_next_quote"));
            s.Run("menu Nav_firmqoute");
            s.Run("click img_ShowEditDealteTemplate#0");
            Assert.Contains("rv_SaveQuoteRecyclerView RecyclerView (1 items)", s.Run("click tv_Delete#0"));
            Assert.DoesNotContain(s.Gateway.State.QuotesOf(User), q => q.Id == quote.Id);
            // The row bound again after the delete answers one tap once.
            s.Run("network off");
            string offline = s.Run("click tv_CreatePDF#0");
            Assert.Single(System.Text.RegularExpressions.Regex.Matches(offline, "Please check your network connection"));
        }
    }
}
