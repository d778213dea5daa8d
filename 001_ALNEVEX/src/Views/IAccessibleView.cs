/*
 * Accessibility values a view exposes, two of them nullable, with traits as a combinable flag set.
 */
using System;

namespace ALNEVEX.Views
{
    public interface IAccessibleView
    {
        string AccessibilityDescription { get; }

        bool? IsAccessibilityElement { get; }
        AccessibilityTrait? AccessibilityTraits { get; }
    }

    [Flags]
    public enum AccessibilityTrait
    {
        Button = 0x1,
    }
}
