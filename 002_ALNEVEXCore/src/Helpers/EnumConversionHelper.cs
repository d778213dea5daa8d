/*
 * Converts between enum values and the strings given in their EnumMember attributes, using
 * reflection over the enum's fields.
 */
using System;
using System.Linq;
using System.Runtime.Serialization;
using System.Reflection;

namespace ALNEVEX.Core.Helpers
{
    public static class EnumConversionHelper
    {
        public static string ToEnumString<T>(T value)
        {
            var enumType = typeof(T);
            var name = Enum.GetName(enumType, value);
            // Single throws unless the member carries exactly one EnumMember attribute, so every
            // value passed here needs one.
            var enumMemberAttribute = ((EnumMemberAttribute[])enumType.GetRuntimeField(name).GetCustomAttributes(typeof(EnumMemberAttribute), true)).Single();
            return enumMemberAttribute.Value;
        }

        public static T ToEnum<T>(this string str)
        {
            var enumType = typeof(T);
            foreach (var name in Enum.GetNames(enumType))
            {
                // Every member of the enum is inspected in turn, so each one must carry an
                // EnumMember attribute; the first exact, case-sensitive match wins.
                var enumMemberAttribute = ((EnumMemberAttribute[])enumType.GetRuntimeField(name).GetCustomAttributes(typeof(EnumMemberAttribute), true)).Single();
                if (enumMemberAttribute.Value == str) return (T)Enum.Parse(enumType, name);
            }
            // A string that matches no member's attribute returns default(T), the enum's zero
            // value.
            return default(T);
        }
    }
}
