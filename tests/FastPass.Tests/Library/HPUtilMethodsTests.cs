using System;
using FastPass.Utilities;
using Xunit;

namespace FastPass.Tests.Library
{
    public class HPUtilMethodsTests
    {
        [Theory]
        [InlineData("CA", "CAD")]
        [InlineData("GB", "GBP")]
        [InlineData("ES", "EUR")]
        [InlineData("ca", "USD")]
        [InlineData("FR", "USD")]
        [InlineData("", "USD")]
        [InlineData(null, "USD")]
        public void CurrencyComesFromTheCountryCodeElseUsd(string country, string currency)
        {
            Assert.Equal(currency, HPUtilMethods.getCurrencyCodebyCountry(country));
        }

        [Fact]
        public void NextActionMapsEachStatusOnceOnly()
        {
            HPUtilMethods.nextAction.Clear();
            HPUtilMethods.NextAction();
            Assert.Equal(6, HPUtilMethods.nextAction.Count);
            Assert.Equal("Generate Firm Quote", HPUtilMethods.nextAction["CREDIT REQUEST APPROVED"]);
            Assert.Equal("", HPUtilMethods.nextAction["MORE INFO PROVIDED"]);
            Assert.Equal("View Document", HPUtilMethods.nextAction["LEASE DOCS AVAILABLE FOR EXECUTION"]);
            Assert.Throws<ArgumentException>(() => HPUtilMethods.NextAction());
        }
    }
}
