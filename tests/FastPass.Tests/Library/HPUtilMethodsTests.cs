/*
 * Checks the country-to-currency lookup: GB gives GBP, while ca and null both give USD.
 */
using FastPass.Utilities;
using Xunit;

namespace FastPass.Tests.Library
{
    public class HPUtilMethodsTests
    {
        [Theory]
        [InlineData("GB", "GBP")]
        [InlineData("ca", "USD")]
        [InlineData(null, "USD")]
        public void CurrencyComesFromTheCountryCodeElseUsd(string country, string currency)
        {
            Assert.Equal(currency, HPUtilMethods.getCurrencyCodebyCountry(country));
        }
    }
}
