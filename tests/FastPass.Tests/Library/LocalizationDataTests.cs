/*
 * Tests two lookups. GetLocalizedValue finds built-in English or Spanish text by label id, and
 * GetLocalizedValues finds text by label name in the list set from server configuration.
 */
using System.Collections.Generic;
using FastPass.Localizations;
using FastPass.Models;
using Xunit;

namespace FastPass.Tests.Library
{
    public class LocalizationDataTests
    {
        [Theory]
        [InlineData("es-MX", "UserName", "Nombre de usuario")]
        [InlineData("es", "username", "Nombre de usuario")]
        [InlineData("en-GB", "Login", "Login")]
        [InlineData("fr", "UserName", "Username")]
        [InlineData("ES-MX", "UserName", "Username")]
        [InlineData("en", "NoSuchLabel", null)]
        [InlineData(null, "UserName", "")]
        public void ValueByLabelIdInEnglishOrSpanish(string language, string key, string value)
        {
            // The rows show that es-MX and es give Spanish with the key matched in any case. fr
            // and upper-case ES-MX give English, an unknown key gives null, and a null language
            // gives an empty string.
            Assert.Equal(value, LocalizationData.GetLocalizedValue(language, key));
        }

        [Fact]
        public void ValuesByLabelNameFromTheServerListOnly()
        {
            // The static list is replaced for this test and restored in finally, so the change
            // does not leak into other tests.
            List<Localization> saved = LocalizationData.localizedData;
            try
            {
                LocalizationData.SetLocalizationFromConfig(new List<Localization> { new Localization { LabelID = "S", LabelLanguageCode = "es-mx", LabelName = "Save", LabelValue = "Guardar" } });
                // Language and label name match in any case. Plain es, the label id, or a language
                // not in the list find nothing.
                Assert.Equal("Guardar", LocalizationData.GetLocalizedValues("ES-MX", "save"));
                Assert.Null(LocalizationData.GetLocalizedValues("es", "Save"));
                Assert.Null(LocalizationData.GetLocalizedValues("es-mx", "S"));
                Assert.Null(LocalizationData.GetLocalizedValues("en", "UserName"));
                Assert.Null(LocalizationData.GetLocalizedValue("es-mx", "S"));
            }
            finally
            {
                LocalizationData.localizedData = saved;
            }
        }
    }
}
