/*
 * String helpers for data-contract JSON: they remove type hints and convert doubles with the
 * invariant culture, so a dot is always the decimal separator whatever the device culture.
 */
using System;
using System.Globalization;
using System.Text.RegularExpressions;

namespace ALNEVEX.Core.Helpers
{
    public static class DataContractJsonStringExtensions
    {
        public static string StripTypeInformation(this string typedJson)
        {
            // Removes each "__type":"…" pair together with its trailing comma, in any letter case;
            // for example, {"__type":"A:#B","x":1} becomes {"x":1}.
            return Regex.Replace(typedJson, @"""__type""\s*:\s*""[^""]*"",?", "", RegexOptions.IgnoreCase);
        }

        public static string ToJsonString(this double value)
        {
            return value.ToString(null, CultureInfo.InvariantCulture);
        }

        public static double FromJsonString(this string text)
        {
            double retVal = 0;
            // TryParse leaves 0 on failure or null input, so unparsable text yields 0 rather than
            // an error; AllowThousands lets "1,234.5" parse as 1234.5.
            double.TryParse(text, NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out retVal);
            return retVal;

        }
    }
}
