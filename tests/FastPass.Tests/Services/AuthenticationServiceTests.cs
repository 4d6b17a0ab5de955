using System.Linq;
using System.Threading.Tasks;
using FastPass.Gateway;
using FastPass.Services;
using Xunit;

namespace FastPass.Tests.Services
{
    public class AuthenticationServiceTests
    {
        [Fact]
        public async Task RightPasswordOpensASessionForTheUserAndAWrongOneIsRefused()
        {
            using var gateway = new TestGateway();

            var ok = await AuthenticationService.GetAuthenticated("Alex.Morgan@northwind.example", "Welcome1");
            var zeroLevel = await AuthenticationService.GetAuthenticated("sam.taylor@guest.example", "Welcome3");
            var wrong = await AuthenticationService.GetAuthenticated(TestGateway.User, "welcome1");

            Assert.Equal("OK", ok.StatusCode);
            Assert.Equal(TestGateway.User, ok.ResponseCookies.Single(c => c.Name == "HP_GW_USERID").Value);
            Assert.Equal("0", zeroLevel.ResponseCookies.Single(c => c.Name == "HP_GW_USERID").Value);
            Assert.Equal("Invalid Credentials", wrong.StatusCode);
            Assert.Null(wrong.ResponseCookies);
            var session = ok.ResponseCookies.Single(c => c.Name == GatewayServer.SessionCookie).Value;
            Assert.Equal(TestGateway.User, gateway.State.Sessions[session]);
            Assert.Equal(3, gateway.State.Sessions.Count);
        }
    }
}
