/*
 * Code-behind for a contact page: the constructor builds the layout, each appearance calls the
 * TrackPage extension, and two tap handlers forward taps to commands on the bound view model.
 */
using System;
using ALNEVEX.ViewModels.Duty;
using XLabs.Ioc;
using ALNEVEX.Extensions;

namespace ALNEVEX.Pages
{
	public partial class DutyInformationOfficePage
	{
        public DutyInformationOfficePage ()
        {
            InitializeComponent();
            // Runs after InitializeComponent so the page exists before its back-button title is
            // cleared.
            PageExtensions.ClearBackButtonTitle(this);
            this.AspectContainer.AspectRatio = 1.775; // Magic number that works for used image size on all platforms  
        }

        protected override void OnAppearing()
        {
            base.OnAppearing ();
            this.TrackPage();
        }

        void OnWriteEmailTapped(object sender, EventArgs args)
        {
            // The `as` cast yields null when BindingContext is unset or of another type, so the
            // tap is ignored.
            var vm = BindingContext as DutyInformationOfficeViewModel;
            if (vm != null)
            {
                var cmd = vm.WriteMailCommand;
                // Executes only when the command allows it.
                if (cmd.CanExecute(null))
                {
                    cmd.Execute(null);
                }
            }
        }

        void OnMakeCallTapped(object sender, EventArgs args)
        {
            // Same guard as the mail handler, routed to MakeCallCommand.
            var vm = BindingContext as DutyInformationOfficeViewModel;
            if (vm != null)
            {
                var cmd = vm.MakeCallCommand;
                if (cmd.CanExecute(null))
                {
                    cmd.Execute(null);
                }
            }
        }

	}
}
