using System.Linq;
using System.Threading.Tasks;
using FastPass.Models;
using FastPass.Services;
using Xunit;

namespace FastPass.Tests.Services
{
    public class ESignatureServiceTests
    {
        private static EsignatureRequest Accept(string email)
        {
            return new EsignatureRequest
            {
                TransactionDetail = TestGateway.Detail,
                SourceEntryPerson = TestGateway.Person,
                CustomerSignatoryApprover = new CustomerSignatoryApprover { FirstName = "Terry", LastName = "Adams", Email = email, Country = "US", PhoneCountryCode = "1", PhoneNumber = 4255550101 },
                CreditApplicationID = 70003,
                QuoteNumber = 70020,
                DocumenttoCustomer = true,
            };
        }

        [Fact]
        public async Task AcceptingAQuoteSendsTheLeaseDocumentsToTheSigner()
        {
            using var gateway = new TestGateway();

            var badEmail = await new ESignatureService().GetResponse(Accept("terry.adams"), gateway.Cookies);
            var reply = await new ESignatureService().GetResponse(Accept("terry.adams@adventure-works.example"), gateway.Cookies);

            Assert.False(badEmail.TransactionResult.ResultSuccess);
            Assert.True(reply.DocGenResult);
            Assert.Contains("quote 70020", reply.DocGenMessage);
            Assert.Contains("terry.adams@adventure-works.example", reply.DocGenMessage);
            Assert.True(gateway.State.Quotes.Single(q => q.Id == 70020).Accepted);
            var deal = gateway.Deals().Single(d => d.ApplicationRef == 70003);
            Assert.Equal("LEASE DOCS AVAILABLE FOR EXECUTION", deal.Status);
            Assert.Equal("Print Lease Documents", deal.NextAction);
        }
    }
}
