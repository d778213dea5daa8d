/*
 * Sets up a Xamarin.Forms page whose pickers are filled from a GrossNetCalculatorViewModel. The
 * constructor builds the XAML controls, sets the title and gives seven pickers their text colours.
 * OnAppearing records the page visit through TrackPage. Each time the binding context changes to a
 * GrossNetCalculatorViewModel, UpdateFromViewModel replaces the items of six pickers with the view
 * model's localized lists and selects the view model's stored index in each; YearPicker gets
 * colours here but no items.
 */
using Xamarin.Forms;
using ALNEVEX.ViewModels.Calculators;
using ALNEVEX.Extensions;

namespace ALNEVEX.Pages
{
    public partial class GrossNetCalculatorPage:Mvvm.BaseView
    {
        public GrossNetCalculatorPage()
        {
            // InitializeComponent must run first, because it creates the named pickers that the
            // following lines dereference.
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

            this.ClearBackButtonTitle();
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            this.TrackPage();
        }

        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();

            // The as-cast gives null for a context of any other type or a cleared context, and
            // then the pickers keep whatever items they already had.
            var viewModel = BindingContext as GrossNetCalculatorViewModel;
            if (viewModel != null)
            {
                UpdateFromViewModel(viewModel);
            }
        }

        private void UpdateFromViewModel(GrossNetCalculatorViewModel viewModel )
        {
            // Clearing before refilling keeps a repeated binding-context change from appending
            // duplicate entries. SelectedIndex is set only after the new items exist, so it
            // indexes the fresh list: a TimeFrameIndex of 1 selects the second localized time
            // frame.
            TimeFramePicker.Items.Clear();
            foreach(var item in viewModel.LocalizedTimeFrames)
            {
                TimeFramePicker.Items.Add(item);
            }
            TimeFramePicker.SelectedIndex = viewModel.TimeFrameIndex;

            IncomeTypePicker.Items.Clear();
            foreach (var item in viewModel.LocalizedIncomeTypes)
            {
                IncomeTypePicker.Items.Add(item);
            }
            IncomeTypePicker.SelectedIndex = viewModel.IncomeTypeIndex;

            JobTypePicker.Items.Clear();
            foreach (var item in viewModel.LocalizedJobTypes)
            {
                JobTypePicker.Items.Add(item);
            }
            JobTypePicker.SelectedIndex = viewModel.JobTypeIndex;

            ProvincePicker.Items.Clear();
            foreach (var item in viewModel.LocalizedProvinces)
            {
                ProvincePicker.Items.Add(item);
            }
            ProvincePicker.SelectedIndex = viewModel.ProvinceIndex;

            CommuterAllowancePicker.Items.Clear();
            foreach (var item in viewModel.LocalizedCommuterAllowances)
            {
                CommuterAllowancePicker.Items.Add(item);
            }
            CommuterAllowancePicker.SelectedIndex = viewModel.CommuterAllowanceIndex;

            CommuterMonthFrequencyPicker.Items.Clear();
            foreach (var item in viewModel.LocalizedCommuterMonthFrequencies)
            {
                CommuterMonthFrequencyPicker.Items.Add(item);
            }
            // As with the other pickers, the index is applied to the list that was just added
            // above.
            CommuterMonthFrequencyPicker.SelectedIndex = viewModel.CommuterMonthFrequencyIndex;
        }
    }
}
