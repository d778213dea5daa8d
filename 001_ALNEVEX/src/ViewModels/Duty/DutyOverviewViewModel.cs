/*
 * The duty overview screen. Its grid menu items come from DutyConfiguration through the
 * GridListViewModel base, and it has a fixed title and background image. Its footer is a tappable
 * notice built in code: an icon and text sit on a gradient, and a transparent button covering the
 * whole footer opens the browser. The block is exposed to accessibility as one button that reads
 * the notice text.
 */
using System;
using XLabs.Ioc;
using ALNEVEX.Extensions;
using Xamarin.Forms;
using ALNEVEX.Mvvm;
using ALNEVEX.Views;
using Plugin.Settings;
using ALNEVEX.Analytics;
using ALNEVEX.Configurations;
using ALNEVEX.Helpers;
using ALNEVEX.Resources;

namespace ALNEVEX.ViewModels.Duty
{
	public class DutyOverviewViewModel : GridListViewModel<DutyConfiguration>
	{
		public override string Title {
			get {
				return "Zoll Überblick";
			}
		}

		public string BackgroundSrc {
			get {
				return "alnevex_background_duty.png";
			}
		}

		/// <summary>
		/// Each read builds a new footer view instead of reusing a cached one.
		/// </summary>
		public override View FooterView {
			get {
				return BuildFooterView ();
			}
		}

		private View BuildFooterView ()
		{
			var label = new CustomFontLabel (){
				VerticalOptions = LayoutOptions.CenterAndExpand,
				HorizontalOptions = LayoutOptions.FillAndExpand,
				Text = "Aktuelle Informationen über die Auswirkungen des BREXIT im Zollbereich finden Sie auf ministerium.example.",
				TextColor = Color.White,
				FontSize = PlatformHelper.OnPlatform(13, 13),
				FriendlyFontName = "PT Serif",
				FontName = "ptserif.ttf"
			};

			var icon = new Image () {
				Source = "alert.png",
				HeightRequest = 50
			};

			var iconContent = new ContentView () {
				Padding = new Thickness(PlatformHelper.OnPlatform(5, 5), PlatformHelper.OnPlatform(0, 0), PlatformHelper.OnPlatform(8, 8), PlatformHelper.OnPlatform(0, 0)),
				Content = icon
			};

			var grid = new Grid () {
				Padding = new Thickness(PlatformHelper.OnPlatform(20, 20), PlatformHelper.OnPlatform(10, 10), PlatformHelper.OnPlatform(20, 20), PlatformHelper.OnPlatform(10, 10)),
				VerticalOptions = LayoutOptions.Fill,
				HorizontalOptions = LayoutOptions.Fill
			};

			// One auto-height row, with an auto-width column for the icon and a star column that
			// gives the text all remaining width.
			grid.RowDefinitions.Add (new RowDefinition () { Height = new GridLength(1, GridUnitType.Auto)});
			grid.ColumnDefinitions.Add(new ColumnDefinition () { Width = new GridLength(1, GridUnitType.Auto)});
			grid.ColumnDefinitions.Add(new ColumnDefinition () { Width = new GridLength(1, GridUnitType.Star)});

			// The negative margins match the grid's padding of 20 and 10, so the gradient reaches
			// the edges of the footer.
			var background = new GradientContentView () { 
				Margin = new Thickness(PlatformHelper.OnPlatform(-20, -20), PlatformHelper.OnPlatform(-10, -10), PlatformHelper.OnPlatform(-20, -20), PlatformHelper.OnPlatform(-10, -10)),
				HorizontalOptions = LayoutOptions.FillAndExpand,
				GradientStartColor = (Color)Xamarin.Forms.Application.Current.Resources["ALNEVEXLightBlueGradientTop"],
				GradientEndColor = (Color)Xamarin.Forms.Application.Current.Resources["ALNEVEXLightBlueGradientBottom"]
			};

			var button = new AccessibleButton {
				Margin = new Thickness(PlatformHelper.OnPlatform(-20, -20), PlatformHelper.OnPlatform(-10, -10), PlatformHelper.OnPlatform(-20, -20), PlatformHelper.OnPlatform(-10, -10)),
				HorizontalOptions = LayoutOptions.Fill,
				VerticalOptions = LayoutOptions.Fill,
				BackgroundColor = Color.Transparent,
				AccessibilityDescription = label.Text
			};

			button.Clicked += (object sender, EventArgs e) => {
				BrowserHelper.OpenBrowser ("https://www.ministerium.example/zoll/zoll-brexit.html");
			};

			// Children added later are drawn above earlier ones. The button is added last and
			// spans both columns, so it lies over the icon and text and receives taps anywhere in
			// the footer.
			grid.Children.Add (background, 0, 0);
			grid.Children.Add (iconContent, 0, 0);
			grid.Children.Add (label, 1, 0);
			grid.Children.Add (button, 0, 0);

			Grid.SetColumnSpan (background, 2);
			Grid.SetColumnSpan (button, 2);

			// The wrapper reports the whole footer as a single button element whose description is
			// the notice text, so screen readers get one element instead of its parts.
			return new AccessibleContentView () {
				IsAccessibilityElement = true,
				AccessibilityDescription = label.Text,
				AccessibilityTraits = AccessibilityTrait.Button,
				Content = grid
			};
		}
	}
}
