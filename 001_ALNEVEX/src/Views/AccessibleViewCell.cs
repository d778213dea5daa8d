/*
 * A ViewCell that implements IAccessibleView, but only the description is bindable, and it
 * defaults to an empty string. The element flag and the traits are getter-only and always return
 * null.
 */
using Xamarin.Forms;

namespace ALNEVEX.Views
{
	public class AccessibleViewCell : ViewCell, IAccessibleView
	{
		#region Public Properties
		public static readonly BindableProperty AccessibilityDescriptionProperty = BindableProperty.Create ("AccessibilityDescription", typeof (string), typeof (AccessibleViewCell), string.Empty);

		public string AccessibilityDescription {
			get { return (string)GetValue (AccessibilityDescriptionProperty); }
			set { SetValue (AccessibilityDescriptionProperty, value); }
		}

		/// <summary>
		/// Fixed at null: there is no setter and no BindableProperty behind it, so it cannot be set
		/// from XAML or through a binding.
		/// </summary>
		public bool? IsAccessibilityElement {
			get { return null; }
		}

		public AccessibilityTrait? AccessibilityTraits {
			get { return null; }
		}
		#endregion

		#region Constructors
		public AccessibleViewCell () : base ()
		{
		}
		#endregion
	}
}
