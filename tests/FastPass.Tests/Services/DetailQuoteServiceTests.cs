using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using FastPass.Models;
using FastPass.Services;
using Xunit;

namespace FastPass.Tests.Services
{
    public class DetailQuoteServiceTests
    {
        [Fact]
        public async Task ASavedDetailQuoteIsListedPrintedAndDeleted()
        {
            using var gateway = new TestGateway();
            var service = new DetailQuoteService();
            var pricing = new DetailQuotePricingRequest
            {
                TransactionDetail = TestGateway.Detail,
                GetDetailedPricingRequestDetail = new GetDetailedPricingRequestDetail_DQ
                {
                    SourceEntryPerson = TestGateway.Person,
                    PricingRequest = new PricingRequest_DQ
                    {
                        LeaseTerm = "36,48", LeaseType = "FINANCE", PaymentFrequency = "MONTHLY", FinanceMargin = 0, SavePricingRequest = true, CustomerName = "Tailspin Toys", PricingRequestDescription = "Notebooks",
                        ProductCategoryList = new List<ProductCategoryList> { new ProductCategoryList { Item = "Notebook", PCTCategory = "NB", UnitPrice = 1500, Quantity = 10 } },
                    },
                },
            };
            var list = new SavingQuotesRequest { RetrieveIndicativeQuotesPricingRequestDetail = new RetrieveIndicativeQuotesPricingRequestDetail { SourceEntryPerson = TestGateway.Person, QuoteRequest = new QuoteRequest { QuoteID = 0 }, FromDate = "", ToDate = "" } };

            var priced = await service.GetDetailQuotes(pricing, gateway.Cookies);
            long id = (long)priced.GetDetailedPricingResponseDetail.PricingRequestId;
            var saved = await service.GetSavedDetailQuotes(list, gateway.Cookies);
            var pdf = await service.CreateDetailQuotePDF(new CreatePDFRequest { DocumentRequest = new DocumentRequest { DetailedQuoteId = id } }, gateway.Cookies);
            await new FirmQuoteService().DeleteSavedFirmQuote(new DeleteSavedFirmQuoteRequest { CreditApplicationID = id, QuoteNumber = id }, gateway.Cookies);
            var left = await service.GetSavedDetailQuotes(list, gateway.Cookies);

            Assert.Equal(new[] { QuickQuoteServiceTests.Annuity(15000, 7.5, 36, 12), QuickQuoteServiceTests.Annuity(15000, 7.5, 48, 12) }, priced.GetDetailedPricingResponseDetail.LeasePaymentOptions.Select(o => o.Amount));
            var quote = saved.GetIndicativeQuoteListResponseDetails.Single(q => q.QuoteID == id);
            Assert.Equal("DQQ", quote.QuoteType);
            Assert.Equal(15000, quote.DealAmount);
            Assert.Equal(2, saved.GetIndicativeQuoteListResponseDetails.Count);
            Assert.Contains("Detail quote " + id, Encoding.Latin1.GetString(pdf.FileDetails.FileContent));
            Assert.Equal(new[] { 70022 }, left.GetIndicativeQuoteListResponseDetails.Select(q => q.QuoteID));
        }
    }
}
