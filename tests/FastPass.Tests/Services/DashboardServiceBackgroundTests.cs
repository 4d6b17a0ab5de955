using System.Linq;
using Xunit;

namespace FastPass.Tests.Services
{
    public class DashboardServiceBackgroundTests
    {
        [Fact]
        public void ListsTheUsersDealsUpdatedInTheWindowWithTheirNextAction()
        {
            using var gateway = new TestGateway();

            var quarter = gateway.Deals(90);
            var week = gateway.Deals(7);

            Assert.Equal(6, quarter.Count);
            Assert.Equal(new[] { 70002, 70001, 70003 }, week.Select(d => d.ApplicationRef));
            Assert.Equal("Quote List", quarter.Single(d => d.Status == "FIRM QUOTE IN PROGRESS").NextAction);
            Assert.Equal("", quarter.Single(d => d.Status == "MORE INFO PROVIDED").NextAction);
            gateway.State.Deals.Single(d => d.ApplicationRef == 70006).Updated = System.DateTime.UtcNow;
            Assert.Equal(70006, gateway.Deals(7).First().ApplicationRef);
        }
    }
}
