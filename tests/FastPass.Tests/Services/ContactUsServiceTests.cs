using System.Linq;
using System.Threading.Tasks;
using FastPass.Models;
using FastPass.Services;
using Xunit;

namespace FastPass.Tests.Services
{
    public class ContactUsServiceTests
    {
        [Fact]
        public async Task AMailWithABodyIsKeptInTheOutbox()
        {
            using var gateway = new TestGateway();
            var mail = new ContactUsRequest { TransactionDetail = TestGateway.Detail, SourceEntryPerson = TestGateway.Person, ToEmail = "partner.support@leasing.example", Subject = "Rates", Body = "Please call me about 60 month terms." };

            var sent = await new ContactUsService().SendMail(mail, gateway.Cookies);
            mail.Body = " ";
            var empty = await new ContactUsService().SendMail(mail, gateway.Cookies);

            Assert.True(sent.TransactionResult.ResultSuccess);
            Assert.False(empty.TransactionResult.ResultSuccess);
            Assert.Contains("Body", empty.TransactionResult.Validation[0].ValidationText);
            var kept = gateway.State.Outbox.Single();
            Assert.Equal((TestGateway.User, "Rates", "Please call me about 60 month terms."), (kept.From, kept.Subject, kept.Body));
        }
    }
}
