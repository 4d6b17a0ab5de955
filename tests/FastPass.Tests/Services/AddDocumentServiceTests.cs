using System.Linq;
using System.Threading.Tasks;
using FastPass.Models;
using FastPass.Services;
using Xunit;

namespace FastPass.Tests.Services
{
    public class AddDocumentServiceTests
    {
        private static GetCreditRequestStatusRequestType Status(int application)
        {
            var request = new GetCreditRequestStatusRequestType { SourceEntryPerson = TestGateway.Person };
            request.GetCreditRequestStatusRequestDetail.CreditApplicationId = application;
            return request;
        }

        [Fact]
        public async Task AnUploadedDocumentIsNoLongerAwaitedAndTheDealMovesOn()
        {
            using var gateway = new TestGateway();
            var service = new AddDocumentService();
            var upload = new AddDocumentsRequest { CreditApplicationInfo = new CreditApplicationInfo { CreditApplicationId = 70002 } };
            upload.FileUploadRequestDetail.FileDetails = new FileDetailType { CreditAppDocID = "70010", FileName = "statement.pdf", FileDescription = "March", FileContent = new[] { 37, 80, 68, 70 } };

            var before = await service.GetCreditRequestStatus(Status(70002), gateway.Cookies);
            var uploaded = await service.FileUploadStatus(upload, gateway.Cookies);
            var again = await service.FileUploadStatus(upload, gateway.Cookies);
            var after = await service.GetCreditRequestStatus(Status(70002), gateway.Cookies);

            Assert.Equal(new[] { "Bank Statement", "Tax Return" }, before.GetCreditRequestStatusResponseDetail.CreditApplDocDetail.Select(d => d.CreditAppDocDescription));
            Assert.True(uploaded.TransactionResult.ResultSuccess);
            Assert.Contains("70010", again.TransactionResult.Validation[0].ValidationText);
            Assert.Equal(new[] { "Tax Return" }, after.GetCreditRequestStatusResponseDetail.CreditApplDocDetail.Select(d => d.CreditAppDocDescription));
            Assert.Equal(new byte[] { 37, 80, 68, 70 }, gateway.State.Deals.Single(d => d.ApplicationRef == 70002).Files.Single().FileContent.Select(b => (byte)b));
            var deal = gateway.Deals().Single(d => d.ApplicationRef == 70002);
            Assert.Equal("MORE INFO PROVIDED", deal.Status);
            Assert.Equal("", deal.NextAction);
        }
    }
}
