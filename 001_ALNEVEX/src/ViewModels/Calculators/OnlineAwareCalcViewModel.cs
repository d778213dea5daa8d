/*
 * Reports whether a calculator load produced a result: SendState records Ok for any non-null
 * result and NoInternet for null, then broadcasts the state through MessagingCenter under
 * CalcStateChanged, with this view model as sender.
 */
using XLabs.Ioc;
using Xamarin.Forms;

namespace ALNEVEX.ViewModels.Calculators
{
    public class OnlineAwareCalcViewModel : Mvvm.ViewModel
    {
        public static readonly string CalcStateChanged = "alnevex.calc.import.state.change";

        public enum CalcState
        {
            Ok,
            NoInternet
        }

        public CalcState CurrentState { get; private set; }

        protected void SendState(object calcResult)
        {
            CurrentState = (calcResult != null) ? CalcState.Ok : CalcState.NoInternet;

            MessagingCenter.Send<OnlineAwareCalcViewModel, CalcState>(this, CalcStateChanged, CurrentState);
        }
    }
}
