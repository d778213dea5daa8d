/*
 * Turns each item into a localized string looked up lazily under the key TypeName_Value, falling
 * back to the key itself when no resource exists.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ALNEVEX.Resources.Localization;

namespace ALNEVEX.Extensions
{
    public static class EnumerableExtensions
    {
        public static IEnumerable<string> Localize<T>(this IEnumerable<T> enumerable) => enumerable.Select(e =>
        {
            Type type = typeof(T);
            string key = $"{type.Name}_{e}";
            return LocalizationResources.ResourceManager.GetString(key) ?? key;
        });
    }
}
