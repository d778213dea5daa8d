/*
 * Adds gradient start and end colours to a ContentView as one-way bindable properties. The class
 * paints no gradient itself; it only holds the two colours.
 */
using Xamarin.Forms;

namespace ALNEVEX.Views
{
	public class GradientContentView : ContentView
	{
		public static readonly BindableProperty GradientStartColorProperty = BindableProperty.Create<GradientContentView, Color>(p => p.GradientStartColor, default(Color), BindingMode.OneWay);
		public Color GradientStartColor
		{
			get { return (Color)GetValue(GradientStartColorProperty); }
			set { SetValue(GradientStartColorProperty, value); }
		}

		/// <summary>
		/// The start and end colours are independent; nothing here checks or orders them.
		/// </summary>
		public static readonly BindableProperty GradientEndColorProperty = BindableProperty.Create<GradientContentView, Color>(p => p.GradientEndColor, default(Color), BindingMode.OneWay);
		public Color GradientEndColor
		{
			get { return (Color)GetValue(GradientEndColorProperty); }
			set { SetValue(GradientEndColorProperty, value); }
		}
	}
}
