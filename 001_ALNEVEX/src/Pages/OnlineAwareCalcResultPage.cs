/*
 * Base page for calculator results that alerts the user when its view model reports the NoInternet
 * state. On appearing it first replays the view model's current state, so a state reached before
 * the page showed still gets its alert, then subscribes to state-change messages. On disappearing
 * it unsubscribes, so a hidden page shows no alerts.
 */
using ALNEVEX.ViewModels.Calculators;
using Xamarin.Forms;

namespace ALNEVEX.Pages
{
    public abstract class OnlineAwareCalcResultPage : Mvvm.BaseView
    {
        protected override void OnAppearing()
        {
            base.OnAppearing();
            var viewModel = BindingContext as OnlineAwareCalcViewModel;
            if (viewModel != null)
            {
                OnCalcStateChanged(viewModel, viewModel.CurrentState);
            }
            // The subscription takes messages from any OnlineAwareCalcViewModel sender, not only
            // this page's binding context.
            MessagingCenter.Subscribe<OnlineAwareCalcViewModel, OnlineAwareCalcViewModel.CalcState>(this, OnlineAwareCalcViewModel.CalcStateChanged, OnCalcStateChanged);
        }
        
        protected override void OnDisappearing()
        {
            base.OnDisappearing();
            MessagingCenter.Unsubscribe<OnlineAwareCalcViewModel, OnlineAwareCalcViewModel.CalcState>(this, OnlineAwareCalcViewModel.CalcStateChanged);
        }

        private void OnCalcStateChanged(OnlineAwareCalcViewModel viewModel, OnlineAwareCalcViewModel.CalcState state)
        {
            // Every state other than NoInternet is ignored.
            switch (state)
            {
                case OnlineAwareCalcViewModel.CalcState.NoInternet:
                    DisplayAlert("Fehler", "Das Service konnte nicht geladen werden, da es nur online verfügbar ist.", "Ok");
                    break;
            }
        }
    }
}
