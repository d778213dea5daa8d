/*
 * Copies a view's accessibility description onto an Android view's ContentDescription. The
 * existing description stays untouched when the view or its description is null.
 */
using Android.Views;
using Android.Widget;
using Xamarin.Forms.Platform.Android;
using ALNEVEX.Views;

namespace ALNEVEX.Droid.Accessibility
{
    public static class AccessibilityExtensions
    {
        public static void UpdateAccessibility(this View nativeView, IAccessibleView accessibleView)
        {
            if(accessibleView != null && accessibleView.AccessibilityDescription != null)
            {
                nativeView.ContentDescription = accessibleView.AccessibilityDescription;
            }
        }
    }
}
