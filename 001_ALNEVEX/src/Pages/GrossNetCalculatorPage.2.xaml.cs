using Xamarin.Forms;

using ALNEVEX.Extensions;
using ALNEVEX.Services;
using ALNEVEX.ViewModels.GrossNetCalculator;

namespace ALNEVEX.Pages
{
	public partial class GrossNetCalculatorPage : ContentPage
	{
		#region Public Methods and Operators

		/// <summary>
		/// Code-behind for the gross-to-net pay page. The pickers are declared in XAML, so every
		/// color assignment below must follow InitializeComponent.
		/// </summary>
		public GrossNetCalculatorPage()
		{
			InitializeComponent();

			this.Title = "Wo bleibt mein Geld?";

			// Setting Picker Text Colors
			this.YearPicker.TextColor = ContentPageModel.TextColor;
			this.TimeFramePicker.TextColor = ContentPageModel.TextColor;
			this.IncomeTypePicker.TextColor = ContentPageModel.TextColor;
			this.JobTypePicker.TextColor = ContentPageModel.TextColor;
			this.ProvincePicker.TextColor = ContentPageModel.TextColor;
			this.CommuterAllowancePicker.TextColor = ContentPageModel.TextColor;
			this.CommuterMonthFrequencyPicker.TextColor = ContentPageModel.TextColor;

			// Setting Picker TextWhite Colors
			this.YearPicker.TextWhiteColor = Color.White;
			this.TimeFramePicker.TextWhiteColor = Color.White;
			this.IncomeTypePicker.TextWhiteColor = Color.White;
			this.JobTypePicker.TextWhiteColor = Color.White;
			this.ProvincePicker.TextWhiteColor = Color.White;
			this.CommuterAllowancePicker.TextWhiteColor = Color.White;
			this.CommuterMonthFrequencyPicker.TextWhiteColor = Color.White;
		}

		#endregion

		#region Methods

		protected override void OnAppearing()
		{
			base.OnAppearing();

			// Page views are tracked on every appearance, including returning from a pushed page.
			this.TrackPage();
		}

		#endregion
	}
}
