/*
 * Home screen whose four menu buttons each pass a click to the matching command on the
 * HomeViewModel in BindingContext, which runs only if CanExecute allows. Clicks do nothing while
 * BindingContext is not a HomeViewModel.
 */
using System;

using Xamarin.Forms;
using System.Windows.Input;
using ALNEVEX.Extensions;
using ALNEVEX.ViewModels;
using ALNEVEX.Helpers;

namespace ALNEVEX.Pages
{
    public partial class HomePage : ContentPage
    {
		public HomePage ()
		{
			InitializeComponent ();

			this.ClearBackButtonTitle ();

			// The view model is looked up at click time, so a BindingContext set after
			// construction is still used.
			News.Button.Clicked += (object sender, EventArgs e) => 
			{
				ShowNews();
			};

            Offices.Button.Clicked += (object sender, EventArgs e) =>
            {
                ShowOfficesList();
            };

			Duty.Button.Clicked += (object sender, EventArgs e) =>
			{
				ShowDuty();
			};

            Calculators.Button.Clicked += (object sender, EventArgs e) =>
            {
                ShowCalculators();
            };


            // Width is known only after layout, so height is reset on each size change to keep the
            // grid square; a 360-wide grid requests height 360.
            MenuGrid.SizeChanged += (sender, e) =>
            {
                MenuGrid.HeightRequest = MenuGrid.Width;
            };
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();

            this.TrackPage();
        }

		void ShowDuty()
		{
			var vm = BindingContext as HomeViewModel;

			if (vm != null)
			{
				ExecuteCommand(vm.ShowDutyCommand);
			}
		}

        void ShowCalculators()
        {
            var vm = BindingContext as HomeViewModel;

            if (vm != null)
            {
                ExecuteCommand(vm.ShowCalculatorCommand);
            }

            // Hidden even when no command ran, and this page never shows it again.
            FamilyBonusButton.IsVisible = false;
        }

        void ShowNews()
		{
			var vm = BindingContext as HomeViewModel;

			if (vm != null)
			{
				ExecuteCommand(vm.ShowNewsCommand);
			}
		}

        void ShowOfficesList()
        {
            var vm = BindingContext as HomeViewModel;

            if (vm != null)
            {
                ExecuteCommand(vm.ShowOfficesCommand);
            }
        }

        void ExecuteCommand(ICommand command)
        {
            // Null is passed as the parameter to both calls; a refused command is silently
            // skipped.
            if (command.CanExecute(null))
                command.Execute(null);
        }
    }
}
