using System.Linq;
using System.Net;
using System.Threading.Tasks;
using FastPass.Models;
using FastPass.Services;
using FastPass.Utilities;
using Xunit;

namespace FastPass.Tests.Services
{
    public class ConfigurationServiceTests
    {
        private static ConfigSettingsRequest Request(string nodes, string language)
        {
            return new ConfigSettingsRequest
            {
                TransactionDetail = new TransactionDetail { LanguageCode = language },
                GetConfigValueListRequestDetail = new GetConfigValueListRequestDetail { ConfigurationNodeList = nodes, LabelTypeDesc = "Mobile App", SourceEntryPerson = TestGateway.Person },
            };
        }

        [Fact]
        public async Task ReturnsTheNodesAskedForInTheUsersLanguage()
        {
            using var gateway = new TestGateway();

            var reply = await new ConfigurationService().GetConfigDetails(Request("UserProfile,Pricing,Localization", "es"), gateway.Cookies);

            Assert.True(reply.TransactionResult.ResultSuccess);
            Assert.Equal("10", reply.ConfigurationDataset.UserProfile.UserContactAccessLevelCd);
            Assert.Equal(10, reply.ConfigurationDataset.Pricing.FMVMaxUplift);
            Assert.Equal("USD", reply.ConfigurationDataset.Pricing.UserCurrencyCode);
            Assert.All(reply.ConfigurationDataset.LocalizationConfiglist, l => Assert.Equal("es", l.LabelLanguageCode));
            Assert.Null(reply.ConfigurationDataset.ConfigRefreshFrequency);
            Assert.Equal(1001, reply.TransactionDetail.PartnerSupplierId);
        }

        [Fact]
        public async Task ZeroLevelUserGetsAValidationAndNoSessionGetsNothing()
        {
            using var gateway = new TestGateway("sam.taylor@guest.example", "Welcome3");

            var zeroLevel = await new ConfigurationService().GetConfigDetails(Request("UserProfile", "en"), gateway.Cookies);
            var noSession = await new ConfigurationService().GetConfigDetails(Request("UserProfile", "en"), new CookieContainer());

            Assert.False(zeroLevel.TransactionResult.ResultSuccess);
            Assert.Contains("sam.taylor@guest.example", zeroLevel.TransactionResult.Validation[0].ValidationText);
            Assert.Null(noSession);
            Assert.False(SellaRen.isAuthenticated);
            SellaRen.isAuthenticated = true;
        }
    }
}
