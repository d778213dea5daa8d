/*
 * Adds three bindable accessibility values to a ContentView: a description, an element flag and
 * traits, which together satisfy IAccessibleView. Each property only wraps GetValue and SetValue
 * on its static BindableProperty, so it can be set from XAML or through a binding. None is given a
 * default, so all three read null until assigned.
 */
using Xamarin.Forms;

namespace ALNEVEX.Views
{
	public class AccessibleContentView : ContentView, IAccessibleView
	{
		#region Public Properties
		public static readonly BindableProperty AccessibilityDescriptionProperty = BindableProperty.Create ("AccessibilityDescription", typeof (string), typeof (AccessibleContentView));

		public string AccessibilityDescription {
			get { return (string)GetValue (AccessibilityDescriptionProperty); }
			set { SetValue (AccessibilityDescriptionProperty, value); }
		}

		/// <summary>
		/// Nullable and created without a default, so it reads null until assigned, which is a
		/// different value from an explicit false.
		/// </summary>
		public static readonly BindableProperty IsAccessibilityElementProperty = BindableProperty.Create ("IsAccessibilityElement", typeof (bool?), typeof (AccessibleContentView));

		public bool? IsAccessibilityElement {
			get { return (bool?)GetValue (IsAccessibilityElementProperty); }
			set { SetValue (IsAccessibilityElementProperty, value); }
		}

		public static readonly BindableProperty AccessibilityTraitsProperty = BindableProperty.Create ("AccessibilityTraits", typeof (AccessibilityTrait?), typeof (AccessibleContentView));

		public AccessibilityTrait? AccessibilityTraits {
			get { return (AccessibilityTrait?)GetValue (AccessibilityTraitsProperty); }
			set { SetValue (AccessibilityTraitsProperty, value); }
		}
		#endregion

		#region Constructors
		public AccessibleContentView () : base ()
		{
		}
		#endregion
	}
}
