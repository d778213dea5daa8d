/*
 * Calculator overview grid list with a fixed title, a background image name and a footer assembled
 * in code. The footer stacks a gradient background, an image, a text label and a transparent
 * full-size button in one grid. Tapping the button opens the guide page in a browser. The whole
 * footer is wrapped in an accessible view that is read out as one button. Because FooterView is
 * expression-bodied, every read builds a new footer.
 */
using Xamarin.Forms;
using ALNEVEX.Configurations;
using ALNEVEX.Helpers;
using ALNEVEX.Views;
using ALNEVEX.Extensions;
using ALNEVEX.Mvvm;
using Xamarin;
using ALNEVEX.Resources.Localization;

namespace ALNEVEX.ViewModels.Calculators
{
	public class CalculatorOverviewViewModel : GridListViewModel<CalculatorOverviewConfiguration>
	{
		public override string Title => "Rechner & Ratgeber";

		public string BackgroundSrc => "bmfå_background_calc.png";

		public override View FooterView => this.BuildFooterView();

		private View BuildFooterView()
		{
			CustomFontLabel labelText = new CustomFontLabel
			{
				VerticalOptions = LayoutOptions.CenterAndExpand,
				HorizontalOptions = LayoutOptions.FillAndExpand,
				Text = "Informationen zu steuerlichen Themen finden Sie in unseren Ratgebern auf ratgeber.example",
				TextColor = Color.White,
				FontSize = PlatformHelper.OnPlatform(13, 13),
				FriendlyFontName = "PT Serif",
				FontName = "ptserif.ttf"
			};

			Image image = new Image
			{
				Source = "calculator_guide.png",
				HeightRequest = 50
			};

			var imageContainer = new ContentView
			{
				Content = image,
				Padding = new Thickness(PlatformHelper.OnPlatform(5, 5), PlatformHelper.OnPlatform(0, 0), PlatformHelper.OnPlatform(8, 8), PlatformHelper.OnPlatform(0, 0))
			};

			// Column 0 takes the remaining width for the image, and column 1 sizes itself to the
			// label.
			Grid footerGrid = new Grid
			{
				Padding = new Thickness(PlatformHelper.OnPlatform(20, 20), PlatformHelper.OnPlatform(10, 10), PlatformHelper.OnPlatform(20, 20), PlatformHelper.OnPlatform(10, 10)),
				VerticalOptions = LayoutOptions.Fill,
				HorizontalOptions = LayoutOptions.Fill,
				RowDefinitions =
				{
					new RowDefinition() { Height = new GridLength(1, GridUnitType.Star) }
				},
				ColumnDefinitions =
				{
					new ColumnDefinition() { Width = new GridLength(1, GridUnitType.Star) },
					new ColumnDefinition() { Width = new GridLength(1, GridUnitType.Auto) }
				}
			};

			// Negative margins equal to the grid padding, 20 by 10, let the gradient reach the
			// grid's edges; both resource keys must hold colors in the application resources or
			// this fails.
			GradientContentView gradientContentView = new GradientContentView
			{
				Margin = new Thickness(PlatformHelper.OnPlatform(-20, -20), PlatformHelper.OnPlatform(-10, -10), PlatformHelper.OnPlatform(-20, -20), PlatformHelper.OnPlatform(-10, -10)),
				HorizontalOptions = LayoutOptions.FillAndExpand,
				GradientStartColor = (Color)Xamarin.Forms.Application.Current.Resources["ALNEVEXLightBlueGradientTop"],
				GradientEndColor = (Color)Xamarin.Forms.Application.Current.Resources["ALNEVEXLightBlueGradientBottom"]
			};

			AccessibleButton button = new AccessibleButton
			{
				Margin = new Thickness(PlatformHelper.OnPlatform(-20, -20), PlatformHelper.OnPlatform(-10, -10), PlatformHelper.OnPlatform(-20, -20), PlatformHelper.OnPlatform(-10, -10)),
				HorizontalOptions = LayoutOptions.Fill,
				VerticalOptions = LayoutOptions.Fill,
				BackgroundColor = Color.Transparent,
				AccessibilityDescription = labelText.Text
			};

			button.Clicked += (sender, e) =>
			{
				BrowserHelper.OpenBrowser("https://www.ratgeber.example/services/publikationen/broschueren-ratgeber.html");
			};

			// Children added later draw on top, so the gradient goes first and the button last,
			// covering image and label to catch every tap.
			footerGrid.Children.Add(gradientContentView, 0, 0);
			footerGrid.Children.Add(imageContainer, 0, 0);
			footerGrid.Children.Add(labelText, 1, 0);
			footerGrid.Children.Add(button, 0, 0);

			// Spanning both columns makes the gradient and the button cover the whole footer, not
			// just column 0.
			Grid.SetColumnSpan(gradientContentView, 2);
			Grid.SetColumnSpan(button, 2);

			// Screen readers see one button with this description instead of the separate
			// children.
			var accessibleContentView = new AccessibleContentView
			{
				IsAccessibilityElement = true,
				AccessibilityDescription = "Informationen zu steuerlichen Themen finden Sie in unseren Ratgebern auf Ratgeber Punkt Example",
				AccessibilityTraits = AccessibilityTrait.Button,
				Content = footerGrid
			};

			return accessibleContentView;
		}
	}
}
