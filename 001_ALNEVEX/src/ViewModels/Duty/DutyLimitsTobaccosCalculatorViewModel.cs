/*
 * Drives a calculator page where the user steps four tobacco quantities up or down and sees how
 * much of the non-EU allowance they fill. Each quantity setter, and the DutyLimits setter, reruns
 * Update. Update reformats the unit labels, asks DutyLimitsTobaccosCalculatorService whether the
 * combination is allowed and what percentage it uses, and turns that into a bar width, a blended
 * color and a result sentence. Upper bounds come from the service's non-EU limits in InitLimits,
 * and the plus and minus commands clamp each step between zero and those bounds. Country and
 * DutyLimits are only carried along for display and for the special-rules page.
 */
using System;
using System.Linq;
using System.Windows.Input;
using ALNEVEX.Core.Database.Entities;
using ALNEVEX.Extensions;
using ALNEVEX.Mvvm;
using ALNEVEX.Resources.Localization;
using ALNEVEX.Core.Services.Duty.Models;
using ALNEVEX.Core.Services.Duty;
using Xamarin.Forms;

namespace ALNEVEX.ViewModels.Duty
{
    public class DutyLimitsTobaccosCalculatorViewModel : ViewModel
    {
        private string _title;
        private CountryEntity _country;
        private DutyLimitsEntity _dutyLimits;
        private string _countryIcon;
        private string _countryName;
        private string _amountUnitsCigarettes;
        private int _minimumCigarettes;
        private int _maximumCigarettes;
        private int _valueCigarettes;
        public string _amountUnitsCigarillos;
        private int _valueCigarillos;
        private int _minimumCigarillos;
        private int _maximumCigarillos;
        public string _amountUnitsCigars;
        private int _valueCigars;
        private int _minimumCigars;
        private int _maximumCigars;
        public string _amountUnitsTobaccos;
        private int _valueTobaccos;
        private int _minimumTobaccos;
        private int _maximumTobaccos;
        public bool _isWithinLimits;
        private Rectangle _percentageRectangle;
        private Color _percentageColor;

        public string Title
        {
            get { return _title; }
            set { SetProperty(ref _title, value); }
        }

        /// <summary>
        /// Setting a country copies its name and icon into CountryName and CountryIcon through
        /// InitCountry; a null country leaves those two unchanged.
        /// </summary>
        public CountryEntity Country
        {
            get
            {
                return _country;
            }
            set
            {
                _country = value;

                InitCountry();
            }
        }

        /// <summary>
        /// Setting the limits reruns Update, although the calculation there reads only the four
        /// quantities; otherwise the entity is just handed on to the special-rules page.
        /// </summary>
        public DutyLimitsEntity DutyLimits
        {
            get
            {
                return _dutyLimits;
            }
            set
            {
                _dutyLimits = value;

                Update();
            }
        }

        public string CountryIcon
        {
            get { return _countryIcon; }
            set { SetProperty(ref _countryIcon, value); }
        }
        public string CountryName
        {
            get { return _countryName; }
            set { SetProperty(ref _countryName, value); }
        }

        public string AmountUnitsCigarettes
        {
            get { return _amountUnitsCigarettes; }
            set { SetProperty(ref _amountUnitsCigarettes, value); }
        }

        public int MinimumCigarettes
        {
            get { return _minimumCigarettes; }
            set { SetProperty(ref _minimumCigarettes, value); }
        }

        public int MaximumCigarettes
        {
            get { return _maximumCigarettes; }
            set { SetProperty(ref _maximumCigarettes, value); }
        }

        /// <summary>
        /// Each of the four quantity setters stores the new value first and then calls Update, so
        /// the labels, bar and color follow every change of an amount.
        /// </summary>
        public int ValueCigarettes
        {
            get { return _valueCigarettes; }
            set
            {
                SetProperty(ref _valueCigarettes, value);

                Update();
            }
        }

        public string AmountUnitsCigarillos
        {
            get { return _amountUnitsCigarillos; }
            set { SetProperty(ref _amountUnitsCigarillos, value); }
        }

        public int ValueCigarillos
        {
            get { return _valueCigarillos; }
            set
            {
                SetProperty(ref _valueCigarillos, value);

                Update();
            }
        }

        public int MinimumCigarillos
        {
            get { return _minimumCigarillos; }
            set { SetProperty(ref _minimumCigarillos, value); }
        }

        public int MaximumCigarillos
        {
            get { return _maximumCigarillos; }
            set { SetProperty(ref _maximumCigarillos, value); }
        }

        public string AmountUnitsCigars
        {
            get { return _amountUnitsCigars; }
            set { SetProperty(ref _amountUnitsCigars, value); }
        }

        public int ValueCigars
        {
            get { return _valueCigars; }
            set
            {
                SetProperty(ref _valueCigars, value);

                Update();
            }
        }

        public int MinimumCigars
        {
            get { return _minimumCigars; }
            set { SetProperty(ref _minimumCigars, value); }
        }

        public int MaximumCigars
        {
            get { return _maximumCigars; }
            set { SetProperty(ref _maximumCigars, value); }
        }

        public string AmountUnitsTobaccos
        {
            get { return _amountUnitsTobaccos; }
            set { SetProperty(ref _amountUnitsTobaccos, value); }
        }

        public int ValueTobaccos
        {
            get { return _valueTobaccos; }
            set
            {
                SetProperty(ref _valueTobaccos, value);

                Update();
            }
        }

        public int MinimumTobaccos
        {
            get { return _minimumTobaccos; }
            set { SetProperty(ref _minimumTobaccos, value); }
        }

        public int MaximumTobaccos
        {
            get { return _maximumTobaccos; }
            set { SetProperty(ref _maximumTobaccos, value); }
        }

        public bool IsWithinLimits
        {
            get
            {
                return _isWithinLimits;
            }
            // Skips SetProperty when the value is unchanged; Update assigns this on every
            // recalculation.
            set
            {
                if (value != _isWithinLimits)
                {
                    SetProperty(ref _isWithinLimits, value);
                }
            }
        }

        public Rectangle PercentageRectangle
        {
            get
            {
                return _percentageRectangle;
            }
            set
            {
                SetProperty(ref _percentageRectangle, value);
            }
        }

        public Color PercentageColor
        {
            get
            {
                return _percentageColor;
            }
            set
            {
                SetProperty(ref _percentageColor, value);
            }
        }

        /// <summary>
        /// These field initializers run before the constructor body, so the constructor can already
        /// use _validLowerColor. Each resource key must exist in the application resources and hold
        /// a Color, or the cast fails when the view model is created.
        /// </summary>
        readonly Color _validLowerColor = (Color)Xamarin.Forms.Application.Current.Resources["ALNEVEXTobaccosCalculatorPositiveLower"];
        readonly Color _validUpperColor = (Color)Xamarin.Forms.Application.Current.Resources["ALNEVEXTobaccosCalculatorPositiveUpper"];
        readonly Color _invalidColor = (Color)Xamarin.Forms.Application.Current.Resources["ALNEVEXTobaccosCalculatorNegative"];

        public DutyLimitsTobaccosCalculatorViewModel()
        {
            Title = "Rauchwarenrechner";
            // Starts with an empty bar, zero wide and 1 high, in the lower valid color before the
            // first calculation.
            PercentageRectangle = new Rectangle(0, 0, 0, 1);
            PercentageColor = _validLowerColor;
            IsWithinLimits = true;

            // InitLimits must run before Update and before any plus command, because the
            // increments clamp against the Maximum properties it fills.
            InitLimits();
            Update();
        }

        private void Update()
        {
            // A new calculator is created on every recalculation; only its two calculation methods
            // are used.
            var calculator = new DutyLimitsTobaccosCalculatorService();

            AmountUnitsCigarettes = string.Format(LocalizationResources.PieceUnitFormat, ValueCigarettes);
            AmountUnitsCigarillos = string.Format(LocalizationResources.PieceUnitFormat, ValueCigarillos);
            AmountUnitsCigars = string.Format(LocalizationResources.PieceUnitFormat, ValueCigars);
            // Tobacco uses the gram format while the other three use the piece format, so each
            // quantity gets its own unit label from the current value.
            AmountUnitsTobaccos = string.Format(LocalizationResources.GramUnitFormat, ValueTobaccos);

            IsWithinLimits = calculator.IsWithinNonEuTobaccosLimits(ValueCigarettes, ValueCigarillos, ValueCigars, ValueTobaccos);

            // The service returns a percentage; multiplying by 0.01 turns it into a fraction, so
            // 35 becomes 0.35 and 120 becomes 1.2.
            var percentage = calculator.CalculatePercentageNonEuTobaccosLimits(ValueCigarettes, ValueCigarillos, ValueCigars, ValueTobaccos) * 0.01;

            // Anything above the whole allowance is capped at 1 so the bar never grows past full
            // width, and the text switches to the exceeded message instead of showing a number.
            if (percentage > 1)
            {
                percentage = 1;
                ResultText = "Die Gesamtmenge wird überschritten.";
            }
            else
            {
                // The fraction is multiplied back by 100 and rounded to two decimals for display;
                // 0.35 shows as "35% der Gesamtmenge erreicht".
                ResultText = $"{Math.Round(percentage * 100, 2)}% der Gesamtmenge erreicht";
            }

            // The bar width is the fraction itself: 0.35 gives a rectangle 0.35 wide and 1 high.
            PercentageRectangle = new Rectangle(0, 0, percentage, 1);
            // Blends each channel linearly from the lower to the upper valid color by the
            // fraction: at 0 it is the lower color, at 1 the upper, and at 0.5 each of R, G and B
            // is the average of the two.
            var color = new Color((1.0 - percentage) * _validLowerColor.R + percentage * _validUpperColor.R, (1.0 - percentage) * _validLowerColor.G + percentage * _validUpperColor.G, (1.0 - percentage) * _validLowerColor.B + percentage * _validUpperColor.B);
            // Outside the limits the blend is discarded and the invalid color is shown, whatever
            // the fraction.
            PercentageColor = IsWithinLimits ? color : _invalidColor;
        }

        private void InitCountry()
        {
            if (Country != null)
            {
                CountryName = Country.Name;
                CountryIcon = Country.Icon();
            }
        }

        private void InitLimits()
        {
            // Only the maxima are taken from the non-EU limits; every minimum is fixed at zero.
            var nonEuLimits = DutyLimitsTobaccosCalculatorService.DutyLimitsTobaccosNonEu;

            MinimumCigarettes = 0;
            MaximumCigarettes = nonEuLimits.MaximumCigarettes;

            MinimumCigarillos = 0;
            MaximumCigarillos = nonEuLimits.MaximumCigarillos;

            MinimumCigars = 0;
            MaximumCigars = nonEuLimits.MaximumCigars;

            MinimumTobaccos = 0;
            MaximumTobaccos = nonEuLimits.MaximumTobaccos;
        }

        #region Commands

        /// <summary>
        /// Clamps the step at the floor: from 3 with a step of 5 and a floor of 0, Max(0, -2) gives
        /// 0.
        /// </summary>
        private int DecrementValue(int oldValue, int decrement, int minValue)
        {
            return Math.Max(minValue, oldValue - decrement);
        }

        /// <summary>
        /// Clamps the step at the ceiling: with a maximum of 200, 198 plus 5 gives Min(200, 203),
        /// which is 200.
        /// </summary>
        private int IncrementValue(int oldValue, int increment, int maxValue)
        {
            return Math.Min(maxValue, oldValue + increment);
        }

        protected ICommand _minusCommand;
        public ICommand MinusCommand
        {
            get
            {
                return _minusCommand ??
                       (_minusCommand = new Command<string>(key =>
                       {
                           // The command parameter picks the quantity, and any other key,
                           // including null, changes nothing. Each step is 5 units, and the lower
                           // bound is the literal 0 rather than the Minimum properties.
                           switch (key)
                           {
                               case "Cigarettes":
                                   ValueCigarettes = DecrementValue(ValueCigarettes, 5, 0);
                                   break;
                               case "Cigarillos":
                                   ValueCigarillos = DecrementValue(ValueCigarillos, 5, 0);
                                   break;
                               case "Cigars":
                                   ValueCigars = DecrementValue(ValueCigars, 5, 0);
                                   break;
                               case "Tobaccos":
                                   ValueTobaccos = DecrementValue(ValueTobaccos, 5, 0);
                                   break;
                          }
                      }));
            }
        }

        protected ICommand _plusCommand;
        public ICommand PlusCommand
        {
            get
            {
                // Increments clamp against the Maximum property of the chosen quantity, which
                // InitLimits filled; as with minus, unknown keys do nothing.
                return _plusCommand ??
                       (_plusCommand = new Command<string>(key =>
                       {
                           switch (key)
                           {
                               case "Cigarettes":
                                   ValueCigarettes = IncrementValue(ValueCigarettes, 5, MaximumCigarettes);
                                   break;
                               case "Cigarillos":
                                   ValueCigarillos = IncrementValue(ValueCigarillos, 5, MaximumCigarillos);
                                   break;
                               case "Cigars":
                                   ValueCigars = IncrementValue(ValueCigars, 5, MaximumCigars);
                                   break;
                               case "Tobaccos":
                                   ValueTobaccos = IncrementValue(ValueTobaccos, 5, MaximumTobaccos);
                                   break;
                           }
                       }));
            }
        }

        /// <summary>
        /// Written only by Update, holding either the reached percentage or the exceeded message.
        /// </summary>
        private string _resultText;
        public string ResultText
        {
            get
            {
                return _resultText;
            }
            set
            {
                SetProperty(ref _resultText, value);
            }
        }

        protected ICommand _showSpecialRulesCommand;
        public ICommand ShowSpecialRulesCommand
        {
            get
            {
                return _showSpecialRulesCommand ??
                    (_showSpecialRulesCommand = new Command(() =>
                    {
                        // Opens the special-rules page and hands it the Country and DutyLimits
                        // held here, which stay null if they were never set.
                        Navigation.PushAsync<DutyLimitsDetailsViewModel>((viewModel, page) =>
                        {
                            viewModel.Country = Country;
                            viewModel.DutyLimits = DutyLimits;
                        });
                    }));
            }
        }

        #endregion Commands
    }
}
