using System;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using FastPass.Models;
using FastPass.Services;
using Xunit;

namespace FastPass.Tests.Services
{
    public class QuickQuoteServiceTests
    {
        /// <summary>
        /// Level monthly payment of principal over months at the yearly rate, as the gateway prices.
        /// </summary>
        public static decimal Annuity(decimal principal, double yearlyPercent, int periods, int perYear)
        {
            double i = yearlyPercent / 100 / perYear;
            return Math.Round((decimal)((double)principal * i / (1 - Math.Pow(1 + i, -periods))), 2);
        }

        private static Pricing Request(string frequency)
        {
            var pricing = new Pricing { TransactionDetail = TestGateway.Detail };
            pricing.GetIndicativePricingPartnerRequestDetail.SourceEntryPerson = TestGateway.Person;
            pricing.GetIndicativePricingPartnerRequestDetail.PricingRequest = new PricingRequest
            {
                HardwareAmount = 10000, PrinterAmount = 2000, LeaseTerm = "36", LeaseType = "FMV,FINANCE", PaymentFrequency = frequency, FairMarketValueMargin = 5, CountryCode = "US", CurrencyCode = "USD",
            };
            return pricing;
        }

        [Fact]
        public async Task PricesEachTypeAndFrequencyFromTheAmountsAndPrintsThem()
        {
            using var gateway = new TestGateway();
            var service = new QuickQuoteService();

            var reply = await service.GetQuickQuotes(Request("BOTH"), gateway.Cookies);
            var options = reply.GetIndicativePricingPartnerResponseDetail.LeasePaymentOptions;
            long id = (long)reply.GetIndicativePricingPartnerResponseDetail.PricingRequestId;
            var pdf = await service.CreatePDF(new CreatePDFRequest { DocumentRequest = new DocumentRequest { QuickQuoteId = id } }, gateway.Cookies);
            var missing = await service.GetQuickQuotes(Request(""), gateway.Cookies);

            Assert.Equal(4, options.Count);
            var finance = options.Single(o => o.LeaseType == "FINANCE" && o.PaymentFrequency == "MONTHLY");
            Assert.Equal(Annuity(12000, 7.5, 36, 12), finance.Amount);
            Assert.Equal(finance.Amount, finance.AmountIncUplift);
            var fmv = options.Single(o => o.LeaseType == "FMV" && o.PaymentFrequency == "QUARTERLY");
            Assert.Equal(Math.Round(fmv.Amount * 1.05m, 2), fmv.AmountIncUplift, 1);
            var text = Encoding.Latin1.GetString(pdf.FileDetails.FileContent);
            Assert.StartsWith("%PDF-", text);
            Assert.Contains("Quick quote " + id, text);
            Assert.False(missing.TransactionResult.ResultSuccess);
            Assert.Contains("PaymentFrequency", missing.TransactionResult.Validation[0].ValidationText);
        }
    }
}
