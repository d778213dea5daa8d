/*
 * A Button that carries accessibility settings as bindable properties, so they can be set from
 * XAML or through bindings; it also implements IAccessibleView. Reads and writes go through
 * GetValue and SetValue, so binding change notification applies to all three. The duty overview
 * footer sets the description to its notice text.
 */
using Xamarin.Forms;

namespace ALNEVEX.Views
{
	public class AccessibleButton : Button, IAccessibleView
	{
		/// <summary>
		/// The description text; it is null until assigned.
		/// </summary>
		public static readonly BindableProperty AccessibilityDescriptionProperty = BindableProperty.Create (
			                                                                          propertyName: "AccessibilityDescription",
			                                                                          returnType: typeof(string),
			                                                                          declaringType: typeof(AccessibleButton),
			                                                                          defaultValue: default(string));

		public string AccessibilityDescription {
			get { return (string)GetValue (AccessibilityDescriptionProperty); }
			set { SetValue (AccessibilityDescriptionProperty, value); }
		}

		/// <summary>
		/// Nullable with a null default, so an unset value stays distinct from an explicit false.
		/// </summary>
		public static readonly BindableProperty IsAccessibilityElementProperty = BindableProperty.Create (
			                                                                         propertyName: "IsAccessibilityElement",
			                                                                         returnType: typeof(bool?),
			                                                                         declaringType: typeof(AccessibleButton),
			                                                                         defaultValue: default(bool?));

		public bool? IsAccessibilityElement {
			get { return (bool?)GetValue (IsAccessibilityElementProperty); }
			set { SetValue (IsAccessibilityElementProperty, value); }
		}

		/// <summary>
		/// Also null by default; a trait is present only when one is assigned.
		/// </summary>
		public static readonly BindableProperty AccessibilityTraitsProperty = BindableProperty.Create (
			                                                                      propertyName: "AccessibilityTraits",
			                                                                      returnType: typeof(AccessibilityTrait?),
			                                                                      declaringType: typeof(AccessibleButton),
			                                                                      defaultValue: default(AccessibilityTrait?));

		public AccessibilityTrait? AccessibilityTraits {
			get { return (AccessibilityTrait?)GetValue (AccessibilityTraitsProperty); }
			set { SetValue (AccessibilityTraitsProperty, value); }
		}
	}
}
