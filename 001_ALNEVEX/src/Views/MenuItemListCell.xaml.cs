/*
 * Code-behind for a list cell whose content comes from its XAML.
 */
using Xamarin.Forms;

namespace ALNEVEX.Views
{
	public partial class MenuItemListCell : ViewCell
	{
		public MenuItemListCell ()
		{
			InitializeComponent ();
		}
	}
}
