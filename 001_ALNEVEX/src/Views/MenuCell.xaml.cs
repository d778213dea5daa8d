/*
 * Code-behind for a menu list cell whose background gradient and title color depend on its nesting
 * level. Two bindable properties, title and level, push each new value straight into the
 * XAML-defined label and gradient container through static change callbacks. The colors come from
 * two static tables built from application resources when the type is first used, so those
 * resources must already be loaded by then.
 */
using System;

using Xamarin.Forms;

using ALNEVEX.Helpers;

namespace ALNEVEX.Views
{
	public partial class MenuCell : ViewCell
	{
        /// <summary>
        /// Index i holds the top and bottom gradient colors for level i; OnLevelChanged clamps
        /// deeper levels to the last entry.
        /// </summary>
        private static Tuple<Color, Color>[] _levelGradients = new[]
            {
                new Tuple<Color, Color>((Color)Application.Current.Resources["ALNEVEXMenuLevel0GradientTop"],
                                        (Color)Application.Current.Resources["ALNEVEXMenuLevel0GradientBottom"]),

                new Tuple<Color, Color>((Color)Application.Current.Resources["ALNEVEXMenuLevel1GradientTop"],
                                        (Color)Application.Current.Resources["ALNEVEXMenuLevel1GradientBottom"]),
            };

        /// <summary>
        /// Indexed in step with _levelGradients, so it needs at least as many entries as that
        /// array.
        /// </summary>
        private static Color[] _levelTextColors = new[]
            {
                Color.White,
                (Color)Application.Current.Resources["ALNEVEXBlue2"]
            };
        
		#region Properties

        public static readonly BindableProperty EntryTitleProperty = BindableProperty.Create("EntryTitle", 
                                                                                             typeof(string), 
                                                                                             typeof(MenuCell), 
                                                                                             string.Empty, 
                                                                                             propertyChanged: OnTitleChanged);

        public string EntryTitle
        {
            get { return (string)GetValue(EntryTitleProperty); }
            set { SetValue(EntryTitleProperty, value); }
        }

        public static readonly BindableProperty EntryLevelProperty = BindableProperty.Create("EntryLevel", 
                                                                                             typeof(int), 
                                                                                             typeof(MenuCell), 
                                                                                             0, 
                                                                                             propertyChanged: OnLevelChanged);

        public int EntryLevel
        {
            get { return (int)GetValue(EntryLevelProperty); }
            set { SetValue(EntryLevelProperty, value); }
        }

        #endregion

		#region Constructors

		/// <summary>
		/// The level callback runs only when the value changes, and the default level is 0. The
		/// level-0 gradient is therefore applied here; otherwise a cell left at level 0 would never
		/// receive it.
		/// </summary>
		public MenuCell()
		{
			InitializeComponent();

			var defaultGradient = _levelGradients[0];
			GradientContainer.GradientStartColor = defaultGradient.Item1;
			GradientContainer.GradientEndColor = defaultGradient.Item2;

            // Both platform arguments are the same Medium named size measured for this label.
            MenuTitleLabel.FontSize = (PlatformHelper.OnPlatform(
                                                    Device.GetNamedSize(NamedSize.Medium, MenuTitleLabel), 
                                                    Device.GetNamedSize(NamedSize.Medium, MenuTitleLabel)
                                      ));
		}

		#endregion

		#region Callbacks

        private static void OnTitleChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var cell = (MenuCell)bindable;
            cell.MenuTitleLabel.Text = (string)newValue;
        }

        private static void OnLevelChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var level = (int)newValue;
            // Levels past the end of the table reuse its last entry; for example, level 5 with two
            // entries maps to index 1. Only the upper end is clamped, so the index is not guarded
            // below zero.
            var isKnownLevel = (level < _levelGradients.Length);
            int levelIndex = isKnownLevel ? level : _levelGradients.Length - 1;

            var levelGradient = _levelGradients[levelIndex];
            var cell = (MenuCell)bindable;
            cell.GradientContainer.GradientStartColor = levelGradient.Item1;
            cell.GradientContainer.GradientEndColor = levelGradient.Item2;

            var levelTextColor = _levelTextColors[levelIndex];
            cell.MenuTitleLabel.TextColor = levelTextColor;
        }

		#endregion
	}
}
