/*
 * Exposes one command that opens an external gross-to-net salary calculator web page in the device
 * browser; the view model holds no other state.
 */
using System.Windows.Input;
using ALNEVEX.Helpers;
using ALNEVEX.Mvvm;
using Xamarin.Forms;

namespace ALNEVEX.ViewModels.Calculators
{
    public class TempGrossNetCalculatorViewModel : ViewModel
    {
        #region fields

        ICommand _openExternalCalculatorCommand;

        #endregion


        #region ctor

        public TempGrossNetCalculatorViewModel()
        {
        }

        #endregion


        #region commands

        public ICommand OpenExternalCalculatorCommand
        {
            get
            {
                // The command is created on first read and then cached, so every binding gets the
                // same instance.
                if (_openExternalCalculatorCommand == null)
                {
                    _openExternalCalculatorCommand = new Command(() =>
                    {
                        BrowserHelper.OpenBrowser("https://grossnet-calculator.example/Brutto-Netto-Rechner/");
                    });
                }
                return _openExternalCalculatorCommand;
            }
        }

        #endregion
    }
}
