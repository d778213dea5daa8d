/*
 * Builds a list cell that shows a name above an address over a gradient background. The
 * constructor makes two custom-font labels bound to Name and Address on the binding context. It
 * stacks them in two auto-height grid rows and places a gradient view spanning both rows behind
 * them.
 */
using Xamarin.Forms;
using ALNEVEX.Helpers;

namespace ALNEVEX.Views
{
	public class OfficeGroupItemCell : ViewCell
	{
		public static readonly BindableProperty NameProperty = BindableProperty.Create<OfficeGroupItemCell, string>(p => p.Name, string.Empty, BindingMode.OneWay);
		public string Name
		{
			get { return (string)GetValue(NameProperty); }
			set { SetValue(NameProperty, value); }
		}

		public static readonly BindableProperty AddressProperty = BindableProperty.Create<OfficeGroupItemCell, string>(p => p.Address, string.Empty, BindingMode.OneWay); 
		public string Address
		{
			get { return (string)GetValue(AddressProperty); }
			set { SetValue(AddressProperty, value); }
		}

		public OfficeGroupItemCell ()
		{
			// The colour keys must exist in the application resources as Color values when the
			// cell is built, or the lookup or cast fails.
			var nameLabel = new CustomFontLabel () {
				FontSize = PlatformHelper.OnPlatform<int> (16, 16),
				FriendlyFontName = "PT Serif",
				FontName = "ptserif.ttf",
				TextColor = (Color)Application.Current.Resources ["ALNEVEXBlue2"],
				VerticalOptions = LayoutOptions.Fill
			};
			nameLabel.SetBinding (Label.TextProperty, "Name");

			var addressLabel = new CustomFontLabel () {
				FontSize = PlatformHelper.OnPlatform<int> (13, 13),
				FriendlyFontName = "Open Sans",
				FontName = "opensans.ttf",
				TextColor = (Color)Application.Current.Resources ["ALNEVEXBlue2"],
				VerticalOptions = LayoutOptions.Fill
			};
			addressLabel.SetBinding (Label.TextProperty, "Address");

			// The negative margin cancels the grid's 20 by 7 padding, so the gradient reaches the
			// cell's edges while the labels stay inset.
			var bg = new GradientContentView () {
				GradientStartColor = Color.White,
				GradientEndColor = (Color)Application.Current.Resources ["ALNEVEXGray2"],
				Margin = new Thickness (-20, -7, -20, -7)
			};

			var container = new Grid () {
				Padding = new Thickness (20, 7, 20, 7)
			};
			container.RowDefinitions.Add (new RowDefinition{Height = new GridLength (1, GridUnitType.Auto)});
			container.RowDefinitions.Add (new RowDefinition{Height = new GridLength (1, GridUnitType.Auto)});
			// The gradient is added before the labels so it sits beneath them.
			container.Children.Add (bg, 0, 0);
			Grid.SetRowSpan (bg, 2);
			container.Children.Add (nameLabel, 0, 0);
			container.Children.Add (addressLabel, 0, 1);

			View = container;
		}
	}
}
