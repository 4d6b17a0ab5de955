using System.Text;
using System.Threading.Tasks;
using FastPass.Models;
using FastPass.Services;
using Xunit;

namespace FastPass.Tests.Services
{
    public class ViewBLADocumentServiceTests
    {
        private static ViewBLADocumentRequest Request(string application)
        {
            var request = new ViewBLADocumentRequest();
            request.RequestDetails.CreditAppID = application;
            request.RequestDetails.SourceEntryPerson = TestGateway.Person;
            return request;
        }

        [Fact]
        public async Task TheLeaseAgreementIsAPdfOfTheAcceptedQuote()
        {
            using var gateway = new TestGateway();

            var reply = await new ViewBLADocumentService().getViewBLADocument(Request("70004"), gateway.Cookies);
            var notAccepted = await new ViewBLADocumentService().getViewBLADocument(Request("70001"), gateway.Cookies);

            var text = Encoding.Latin1.GetString(reply.FileDetails.FileContent);
            Assert.StartsWith("%PDF-", text);
            Assert.EndsWith("%%EOF\n", text);
            Assert.Contains("Lease agreement for application 70004", text);
            Assert.Contains("Nestor Wilke", text);
            Assert.Contains("1,109.81", text);
            Assert.Equal(70021, reply.FileDetails.QuoteId);
            Assert.False(notAccepted.TransactionResult.ResultSuccess);
            Assert.Contains("70001", notAccepted.TransactionResult.Validation[0].ValidationText);
        }
    }
}
