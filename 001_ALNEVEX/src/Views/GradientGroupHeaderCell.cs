/*
 * Builds a group header row: a centred white label showing GroupKey, laid over a gradient whose
 * two end colours come from GradientStartColor and GradientEndColor. Both children take the cell
 * itself as their binding context, so changing any of the cell's three properties updates them.
 * The two children share the single grid cell, and the gradient's negative margin cancels the
 * grid's padding, so the background spans the full row while the text stays inset.
 */
using ALNEVEX.Helpers;
using Xamarin.Forms;

namespace ALNEVEX.Views
{
    public class GradientGroupHeaderCell : ViewCell
    {
        #region Public Properties
        public static readonly BindableProperty GroupKeyProperty = BindableProperty.Create("GroupKey", typeof(string), typeof(GradientGroupHeaderCell), string.Empty);

        public string GroupKey
        {
            get { return (string)GetValue(GroupKeyProperty); }
            set { SetValue(GroupKeyProperty, value); }
        }

        public static readonly BindableProperty GradientStartColorProperty = BindableProperty.Create("GradientStartColor", typeof(Color), typeof(GradientGroupHeaderCell), Color.Transparent);

        public Color GradientStartColor
        {
            get { return (Color)GetValue(GradientStartColorProperty); }
            set { SetValue(GradientStartColorProperty, value); }
        }

        public static readonly BindableProperty GradientEndColorProperty = BindableProperty.Create("GradientEndColor", typeof(Color), typeof(GradientGroupHeaderCell), Color.Transparent);

        public Color GradientEndColor
        {
            get { return (Color)GetValue(GradientEndColorProperty); }
            set { SetValue(GradientEndColorProperty, value); }
        }
        #endregion

        public GradientGroupHeaderCell()
        {
            Height = PlatformHelper.OnPlatform(30, 0);

            var label = new CustomFontLabel
            {
                FontSize = PlatformHelper.OnPlatform(16, 16),
                FriendlyFontName = "PT Serif",
                FontName = "ptserif.ttf",
                TextColor = Color.White,
                HorizontalTextAlignment = TextAlignment.Center,
                VerticalTextAlignment = TextAlignment.Center,
                VerticalOptions = LayoutOptions.FillAndExpand
            };
            // The path resolves against the cell itself because of the next line; otherwise the
            // label would inherit the row's data context and look up GroupKey there.
            label.SetBinding(Label.TextProperty, "GroupKey");
            label.BindingContext = this;

            var gradientContentView = new GradientContentView
            {
                Margin = new Thickness(-20, -7, -20, -7),
                VerticalOptions = LayoutOptions.FillAndExpand
            };
            // Like the label, the gradient binds to this cell's own colour properties.
            gradientContentView.BindingContext = this;
            gradientContentView.SetBinding(GradientContentView.GradientStartColorProperty, "GradientStartColor");
            gradientContentView.SetBinding(GradientContentView.GradientEndColorProperty, "GradientEndColor");

            // One star column and one auto row: the row's height follows its content, and both
            // children are placed at cell (0, 0).
            var grid = new Grid
            {
                Padding = new Thickness(20, 7, 20, 7),
                VerticalOptions = LayoutOptions.FillAndExpand,
                ColumnDefinitions =
                {
                    new ColumnDefinition{Width = new GridLength(1d, GridUnitType.Star)}
                },
                RowDefinitions =
                {
                    new RowDefinition{Height = new GridLength(1d, GridUnitType.Auto)}
                }
            };
            // The gradient is added before the label so that it is drawn underneath the text.
            grid.Children.Add(gradientContentView, 0, 0);
            grid.Children.Add(label, 0, 0);

            View = grid;
        }
    }
}
