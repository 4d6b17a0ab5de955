using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using FastPass.Models;
using FastPass.Services;
using Xunit;

namespace FastPass.Tests.Services
{
    public class FirmQuoteServiceTests
    {
        private static FirmQuoteProductPricingRequest Pricing(long application, decimal unitPrice)
        {
            return new FirmQuoteProductPricingRequest
            {
                TransactionDetail = TestGateway.Detail,
                GetDetailedPricingRequestDetail = new GetDetailedPricingRequestDetail
                {
                    CreditApplicationID = application,
                    SourceEntryPerson = TestGateway.Person,
                    PricingRequest = new PricingRequest1
                    {
                        LeaseTerm = "36", LeaseType = "FMV,FairMarketValue", PaymentFrequency = "Both", ProgramType = "Standard Lease", FinanceMargin = 2,
                        Equipment = new List<Equipment> { new Equipment { Item = "Notebook", PCTCategory = "NB", UnitPrice = unitPrice, Quantity = 2 }, new Equipment { Item = "Care pack", PCTCategory = "SV", UnitPrice = 500, Quantity = 1 } },
                    },
                },
            };
        }

        private static FirmQuotePricingRequest Saved(long application)
        {
            return new FirmQuotePricingRequest { TransactionDetail = TestGateway.Detail, GetSavedPricingRequest = new GetSavedPricingRequest { CreditApplicationID = application, SourceEntryPerson = TestGateway.Person } };
        }

        [Fact]
        public async Task PricesTheEquipmentIntoSavedQuotesThatCanBeDeleted()
        {
            using var gateway = new TestGateway();
            var service = new FirmQuoteService();

            var products = await service.GetProducts(new FirmQuoteProductRequest { CountryCodeIso2 = "US", UserName = "" }, gateway.Cookies);
            var contacts = await service.GetCustomerContacts(new FirmQuoteGetCustomerContactsRequest { CreditAPPID = 70002 }, gateway.Cookies);
            var tooMuch = await service.GetFirmQuotesPricing(Pricing(70001, 100000), gateway.Cookies);
            var priced = await service.GetFirmQuotesPricing(Pricing(70001, 1000), gateway.Cookies);
            var options = priced.GetDetailedPricingResponseDetail.LeasePaymentOptions;
            var saved = await service.GetSavedFirmQuotesPricing(Saved(70001), gateway.Cookies);
            var deleted = await service.DeleteSavedFirmQuote(new DeleteSavedFirmQuoteRequest { CreditApplicationID = 70001, QuoteNumber = options[0].QuoteNumber }, gateway.Cookies);
            var left = await service.GetSavedFirmQuotesPricing(Saved(70001), gateway.Cookies);

            Assert.Equal(5, products.ProductListDetails.Count);
            Assert.Equal(new[] { "Megan", "Lee" }, contacts.CustomerContact.Select(c => c.FirstName));
            Assert.Contains("approved amount", tooMuch.TransactionResult.Validation[0].ValidationText);
            Assert.Equal(4, options.Select(o => o.QuoteNumber).Distinct().Count());
            var advance = options.Single(o => o.Type == "FairMarketValue" && o.PaymentTerm == "BeginPeriod");
            Assert.Equal(QuickQuoteServiceTests.Annuity(2500 * 1.02m, 7.5, 12, 4), System.Math.Round(advance.PaymentAmount * (1 + 0.075m / 4), 2), 1);
            Assert.Equal(2, advance.MarginUpliftPercentage);
            Assert.Equal("Y", advance.ReadyForCDSAcceptance);
            Assert.Equal(4, saved.GetSavedPricingResponseDetail.LeasePaymentOptions.Count);
            Assert.True(deleted.TransactionResult.ResultSuccess);
            Assert.Equal(3, left.GetSavedPricingResponseDetail.LeasePaymentOptions.Count);
            Assert.Equal("FIRM QUOTE IN PROGRESS", gateway.Deals().Single(d => d.ApplicationRef == 70001).Status);
        }
    }
}
