/*
 * Builds a list cell that, on platforms other than Android, shows an image and a serif label over
 * a white-to-gray gradient. Both child views bind by path to the cell's binding context, so they
 * don't read the Text and Icon bindable properties declared here.
 */
using ALNEVEX.Helpers;
using Xamarin.Forms;

namespace ALNEVEX.Views
{
    public class IconTextItemCell : ViewCell
    {
        public static readonly BindableProperty TextProperty = BindableProperty.Create("Text", typeof(string), typeof(IconTextItemCell), string.Empty, BindingMode.TwoWay);

        public static readonly BindableProperty IconProperty = BindableProperty.Create("Icon", typeof(string), typeof(IconTextItemCell), null, BindingMode.TwoWay);

        public string Text
        {
            get { return (string)GetValue(TextProperty); }
            set { SetValue(TextProperty, value); }
        }

        public string Icon
        {
            get { return (string)GetValue(IconProperty); }
            set { SetValue(IconProperty, value); }
        }

        public IconTextItemCell()
        {
            // On Android no view is assigned, so this constructor gives the cell no content there.
            if (Device.RuntimePlatform != Device.Android)
            {
                var icon = new Image
                {
                    HorizontalOptions = LayoutOptions.Start,
                    VerticalOptions = LayoutOptions.Center
                };
                icon.SetBinding(Image.SourceProperty, "Icon");

                var label = new CustomFontLabel
                {
                    HorizontalTextAlignment = TextAlignment.Start,
                    VerticalTextAlignment = TextAlignment.Center,
                    FontSize = PlatformHelper.OnPlatform(14, 14),
                    FriendlyFontName = "PT Serif",
                    FontName = "ptserif.ttf",
                    TextColor = (Color)Application.Current.Resources["ALNEVEXBlue2"]
                };
                // Binds to a Name member of the bound item, not to this cell's Text property.
                label.SetBinding(Label.TextProperty, "Name");

                // The negative horizontal margin cancels the grid's 20-unit side padding, so the
                // gradient reaches both edges of the cell.
                var gcv = new GradientContentView
                {
                    GradientStartColor = Color.White,
                    GradientEndColor = (Color)Application.Current.Resources["ALNEVEXGray2"],
                    Margin = new Thickness(-20, PlatformHelper.OnPlatform(0, 0), -20, 0)
                };
                
                var main = new Grid
                {
                    Padding = new Thickness(20, PlatformHelper.OnPlatform(0, 0), 20, 0),
                    ColumnSpacing = 5
                };
                main.RowDefinitions.Add(new RowDefinition { Height = new GridLength(1, GridUnitType.Star) });
                // The first column has a fixed width for the icon, and the star column gives the
                // label the remaining width.
                main.ColumnDefinitions.Add(new ColumnDefinition { Width = PlatformHelper.OnPlatform(40, 40) });
                main.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });
                // Added before the icon and label so it is drawn beneath them, and spanning both
                // columns makes it cover the whole row.
                main.Children.Add(gcv, 0, 0);
                Grid.SetColumnSpan(gcv, 2);
                main.Children.Add(icon, 0, 0);
                main.Children.Add(label, 1, 0);

                this.View = main;
            }
        }
    }
}
