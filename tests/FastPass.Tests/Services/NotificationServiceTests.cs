using System;
using System.Linq;
using System.Threading.Tasks;
using FastPass.Models;
using FastPass.Services;
using Xunit;

namespace FastPass.Tests.Services
{
    public class NotificationServiceTests
    {
        [Fact]
        public async Task ReturnsOnlyTheMessagesActiveToday()
        {
            using var gateway = new TestGateway();
            var request = new NotificationRequest { TransactionDetail = TestGateway.Detail, RetrieveMessages = new RetrieveMessages { SourceEntryPerson = TestGateway.Person } };

            var before = await new NotificationService().GetMessages(request, gateway.Cookies);
            var maintenance = gateway.State.Notices.Single(n => n.MessageType == "SysMaintenance");
            maintenance.Start = DateTime.Today;
            var after = await new NotificationService().GetMessages(request, gateway.Cookies);

            Assert.Equal(new long[] { 401 }, before.GetMessagesResponseDetails.MessageDetails.Select(m => m.LabelID));
            Assert.Equal(new long[] { 401, 403 }, after.GetMessagesResponseDetails.MessageDetails.Select(m => m.LabelID));
            Assert.Equal(DateTime.Today.ToString("M/d/yyyy", System.Globalization.CultureInfo.InvariantCulture) + " 12:00:00 AM", after.GetMessagesResponseDetails.MessageDetails[1].MessageStartDate);
        }
    }
}
