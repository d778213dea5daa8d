/*
 * A tile whose Title fills both its visible label and its inner button's spoken description, while
 * the view itself reports as an accessible button.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace ALNEVEX.Views
{
	public partial class MenuGridButton : ContentView, IAccessibleView
	{
        public MenuGridButton ()
		{
			InitializeComponent ();
		}
        public AccessibleButton Button { get { return this.MenuButton; } }

        public string Title
        {
            set {
                this.TitleLabel.Text = value;
                this.MenuButton.AccessibilityDescription = value;
            }
        }

        public string Icon
        {
            // Relies on ImageSource's implicit conversion from a string.
            set { this.TitleImage.Source = (ImageSource)value; }
        }

        public bool? IsAccessibilityElement => true;

        /// <summary>
        /// Reads back the label text that Title sets.
        /// </summary>
        public string AccessibilityDescription => TitleLabel.Text;

        public AccessibilityTrait? AccessibilityTraits => AccessibilityTrait.Button;
    }
}
