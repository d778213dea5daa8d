/*
 * Backs a view that only sends the user to an external commuter calculator, whose address comes
 * from a configuration resolved from the XLabs container in the constructor.
 */
using ALNEVEX.Configurations;
using ALNEVEX.Helpers;
using ALNEVEX.Mvvm;
using XLabs.Ioc;
using System.Windows.Input;

namespace ALNEVEX.ViewModels.Calculators
{
    public class CommuterCalculatorViewModel : ViewModel
    {
        private readonly ICommuterCalculatorConfiguration _config;

        private ICommand _openExternalCalculatorCommand;

        public CommuterCalculatorViewModel() : base()
        {
            _config = Resolver.Resolve<ICommuterCalculatorConfiguration>();
        }

        #region Commands
        public ICommand OpenExternalCalculatorCommand
        {
            get
            {
                // The command is created on first access and reused; the Url is read from the
                // configuration each time it runs, not when it is created.
                if (_openExternalCalculatorCommand == null)
                {
                    _openExternalCalculatorCommand = new Xamarin.Forms.Command(() =>
                    {
                        BrowserHelper.OpenBrowser(_config.Url);
                    });
                }

                return _openExternalCalculatorCommand;
            }
        }
        #endregion
    }
}
