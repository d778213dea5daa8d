/*
 * Base for the screens that show a gross/net result. Assigning GrossNetParameters starts the
 * calculation, and a non-null result hands control to the derived class through UpdateFromResult.
 * Each run builds a new calculation service from a configuration resolved from the XLabs
 * container, and passes the result to SendState before storing it. Items starts as an empty
 * collection for derived classes to fill or replace.
 */
using ALNEVEX.Core.Services.Calculators.Models;
using ALNEVEX.Models;
using ALNEVEX.Mvvm;
using ALNEVEX.Core.Services.Calculators;
using ALNEVEX.Configurations;
using XLabs.Ioc;
using System.Threading.Tasks;
using System.Collections.ObjectModel;
using System.Windows.Input;
using Xamarin.Forms;

namespace ALNEVEX.ViewModels.Calculators
{
    public abstract class GrossNetCalculatorResultViewModel : OnlineAwareCalcViewModel
    {
        protected GrossNetParameters _grossNetParameters;
        protected GrossNetResultModel _grossNetResult;

        protected ObservableCollection<IncomeComponentListItem> _items;

        protected ICommand _showHelpCommand;

        public GrossNetCalculatorResultViewModel()
        {
            _items = new ObservableCollection<IncomeComponentListItem>();
        }

        #region Properties

        public GrossNetParameters GrossNetParameters
        {
            get { return _grossNetParameters; }
            set
            {
                _grossNetParameters = value;
                // The returned Task is not awaited, so the setter returns while the calculation
                // may still be running; the field already holds the new value when
                // UpdateFromParameters reads it.
                UpdateFromParameters();
            }
        }

        protected GrossNetResultModel GrossNetResult
        {
            get { return _grossNetResult; }
            set
            {
                _grossNetResult = value;
                UpdateFromResult();
            }
        }

        public ObservableCollection<IncomeComponentListItem> Items
        {
            get { return _items; }
            set { SetProperty(ref _items, value); }
        }

        public ICommand ShowHelpCommand
        {
            get
            {
                if (_showHelpCommand == null)
                {
                    _showHelpCommand = new Command(() =>
                    {
                        Navigation.PushAsync<GrossNetCalculatorHelpViewModel>(true);
                    });
                }
                return _showHelpCommand;
            }
        }

        /// <summary>
        /// Runs on each assignment of GrossNetResult, which happens once per non-null calculation
        /// result.
        /// </summary>
        protected abstract void UpdateFromResult();

        #endregion

        protected async Task UpdateFromParameters()
        {
            // Null parameters do nothing, and IsBusy is left as it was.
            if (GrossNetParameters != null)
            {
                IsBusy = true;

                var configuration = Resolver.Resolve<ALNEVEX.Core.Services.Calculators.IGrossNetCalculatorConfiguration>();
                var service = new GrossNetCalculatorService(configuration);

                GrossNetResultModel result = await service.CalculateGrossNet(GrossNetParameters);

                SendState(result);

                // A null result still reaches SendState but leaves the previous result and
                // whatever UpdateFromResult produced from it unchanged.
                if (result != null)
                {
                    GrossNetResult = result;
                }

                IsBusy = false;
            }
        }
    }
}
