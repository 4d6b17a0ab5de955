/*
 * Adds a string extension that reports whether value occurs in text by checking for an IndexOf
 * result of zero or more. By default the match ignores case under invariant culture, so
 * "Lease".CaseInsensitiveContains("LEA") is true. An empty value gives true, and a null text
 * throws.
 */
using System;

namespace FastPass.Droid.androidutils
{
    public static class ExtensionsStringCaseInsensitive
    {
        public static bool CaseInsensitiveContains(this string text, string value,
    StringComparison stringComparison = StringComparison.InvariantCultureIgnoreCase)
        {
            return text.IndexOf(value, stringComparison) >= 0;
        }

    }
}
