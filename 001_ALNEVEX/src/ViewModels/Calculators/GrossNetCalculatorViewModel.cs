/*
 * Holds the inputs of the gross/net salary form and turns them into GrossNetParameters for a
 * result view model opened by navigation. Most option lists come from enums, and each picker
 * stores a position into its list. The years come asynchronously from IGrossNetYearsQueries and
 * are reloaded when an import message arrives while the view is shown. Changing YearIndex
 * recomputes which commuter and family bonus sections are visible, using flags on the selected
 * year item. The three calculate commands differ only in the result view model they open, and each
 * builds its parameters when executed, from the form's values at that moment.
 */
using ALNEVEX.Configurations;
using ALNEVEX.Helpers;
using ALNEVEX.Core.Queries.Calculators;
using ALNEVEX.Core.Services.Calculators;
using ALNEVEX.Core.Services.Calculators.Models;
using ALNEVEX.Extensions;
using ALNEVEX.Models;
using ALNEVEX.Mvvm;
using Xamarin.Forms;
using XLabs.Ioc;
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Input;

namespace ALNEVEX.ViewModels.Calculators
{
    public class GrossNetCalculatorViewModel : ViewModel
    {
        /// <summary>
        /// Positions into the option arrays below, read back in CreateParameters; YearIndex is -1
        /// while no year is selected, and CreateParameters treats any negative index as the first
        /// entry.
        /// </summary>
        private int _yearIndex;
        private int _timeFrameIndex;
        private int _incomeTypeIndex;
        private int _jobTypeIndex;
        private int _provinceIndex;
        private int _commuterAllowanceIndex;

        /// <summary>
        /// These stay null until the user enters something, and CreateParameters turns null into 0.
        /// </summary>
        private double? _income;
        private bool _hasPensionPlan;
        private double? _materialIncome;
        private double? _taxFreeIncome;
        private int? _numberOfKids;
        private bool _isSingleIncome;
        private double? _commuterKm;
        private bool _commuterNoPublicTransport;
        private int _commuterMonthFrequencyIndex;

        /// <summary>
        /// Recomputed from the selected year item each time YearIndex is set.
        /// </summary>
        private bool _isCommuterAllowanceVisible;
        public bool _isFamilyBonusVisible;
        public bool _isFamilyBonusChildAllowanceVisible;

        private ObservableCollection<GrossNetYearListItem> _yearItems;

        private TimeFrame[] _timeFrames;
        private IncomeType[] _incomeTypes;
        private JobType[] _jobTypes;
        private Province[] _provinces;
        private CommuterAllowance[] _commuterAllowances;
        private CommuterMonthFrequency[] _commuterMonthFrequencies;

        /// <summary>
        /// Only used to decide whether the family bonus button shows and to fill FamilyBonusKids in
        /// CreateParameters.
        /// </summary>
        private int? _numberOfKidsUnder18;
        private int? _numberOfKidsOver18;
        private bool _isFamilyBonusButtonVisible;

        private bool _hasFamilyBonusChildAllowance;
        private bool _hasFamilyBonusSplit;

        protected ICommand _calculateEmployeeCommand;
        private ICommand _calculateEmployerCommand;
        private ICommand _calculateFamilyBonusCommand;
        private ICommand _showHelpCommand;

        #region Properties

        public int YearIndex
        {
            get { return _yearIndex; }
            set
            {
                SetProperty(ref _yearIndex, value);
                // The flags follow the new year: if its item has HasFamilyBonus false, both family
                // bonus flags become false whatever the item's child allowance flag says.
                UpdateFromYearIndex();
            }
        }

        public int TimeFrameIndex
        {
            get { return _timeFrameIndex; }
            set { SetProperty(ref _timeFrameIndex, value); }
        }

        public int IncomeTypeIndex
        {
            get { return _incomeTypeIndex; }
            set { SetProperty(ref _incomeTypeIndex, value); }
        }

        public int JobTypeIndex
        {
            get { return _jobTypeIndex; }
            set { SetProperty(ref _jobTypeIndex, value); }
        }

        public int ProvinceIndex
        {
            get { return _provinceIndex; }
            set { SetProperty(ref _provinceIndex, value); }
        }

        public int CommuterAllowanceIndex
        {
            get { return _commuterAllowanceIndex; }
            set { SetProperty(ref _commuterAllowanceIndex, value); }
        }

        public double? Income
        {
            get { return _income; }
            set { SetProperty(ref _income, value); }
        }

        public bool HasPensionPlan
        {
            get { return _hasPensionPlan; }
            set { SetProperty(ref _hasPensionPlan, value); }
        }

        public double? MaterialIncome
        {
            get { return _materialIncome; }
            set { SetProperty(ref _materialIncome, value); }
        }

        public double? TaxFreeIncome
        {
            get { return _taxFreeIncome; }
            set { SetProperty(ref _taxFreeIncome, value); }
        }

        public int? NumberOfKids
        {
            get { return _numberOfKids; }
            set { SetProperty(ref _numberOfKids, value); }
        }

        public bool IsSingleIncome
        {
            get { return _isSingleIncome; }
            set { SetProperty(ref _isSingleIncome, value); }
        }

        public double? CommuterKm
        {
            get { return _commuterKm; }
            set { SetProperty(ref _commuterKm, value); }
        }

        public bool CommuterNoPublicTransport
        {
            get { return _commuterNoPublicTransport; }
            set { SetProperty(ref _commuterNoPublicTransport, value); }
        }

        public int CommuterMonthFrequencyIndex
        {
            get { return _commuterMonthFrequencyIndex; }
            set { SetProperty(ref _commuterMonthFrequencyIndex, value); }
        }

        public bool IsCommuterAllowanceVisible
        {
            get { return _isCommuterAllowanceVisible; }
            set { SetProperty(ref _isCommuterAllowanceVisible, value); }
        }

        public bool IsFamilyBonusVisible
        {
            get { return _isFamilyBonusVisible; }
            set { SetProperty(ref _isFamilyBonusVisible, value); }
        }

        public bool IsFamilyBonusChildAllowanceVisible
        {
            get { return _isFamilyBonusChildAllowanceVisible; }
            set { SetProperty(ref _isFamilyBonusChildAllowanceVisible, value); }
        }

        public ObservableCollection<GrossNetYearListItem> YearItems
        {
            get { return _yearItems; }
            set { SetProperty(ref _yearItems, value); }
        }

        public TimeFrame[] TimeFrames
        {
            get { return _timeFrames; }
            set
            {
                SetProperty(ref _timeFrames, value);
                // LocalizedTimeFrames has no field of its own, so its change is raised here; the
                // same pattern repeats for every option list below.
                NotifyPropertyChanged("LocalizedTimeFrames");
            }
        }

        public string[] LocalizedTimeFrames
        {
            // Rebuilt from TimeFrames on every read rather than cached.
            get { return TimeFrames.Localize().ToArray(); }
        }

        public IncomeType[] IncomeTypes
        {
            get { return _incomeTypes; }
            set
            {
                SetProperty(ref _incomeTypes, value);
                NotifyPropertyChanged("LocalizedIncomeTypes");
            }
        }

        public string[] LocalizedIncomeTypes
        {
            get { return IncomeTypes.Localize().ToArray(); }
        }

        public JobType[] JobTypes
        {
            get { return _jobTypes; }
            set
            {
                SetProperty(ref _jobTypes, value);
                NotifyPropertyChanged("LocalizedJobTypes");
            }
        }

        public string[] LocalizedJobTypes
        {
            get { return JobTypes.Localize().ToArray(); }
        }

        public Province[] Provinces
        {
            get { return _provinces; }
            set
            {
                SetProperty(ref _provinces, value);
                NotifyPropertyChanged("LocalizedProvinces");
            }
        }

        public string[] LocalizedProvinces
        {
            get { return Provinces.Localize().ToArray(); }
        }

        public CommuterAllowance[] CommuterAllowances
        {
            get { return _commuterAllowances; }
            set
            {
                SetProperty(ref _commuterAllowances, value);
                NotifyPropertyChanged("LocalizedCommuterAllowances");
            }
        }

        public string[] LocalizedCommuterAllowances
        {
            get { return CommuterAllowances.Localize().ToArray(); }
        }

        public CommuterMonthFrequency[] CommuterMonthFrequencies
        {
            get { return _commuterMonthFrequencies; }
            set
            {
                SetProperty(ref _commuterMonthFrequencies, value);
                NotifyPropertyChanged("LocalizedCommuterMonthFrequencies");
            }
        }

        public string[] LocalizedCommuterMonthFrequencies
        {
            get { return CommuterMonthFrequencies.Localize().ToArray(); }
        }

        public int? NumberOfKidsUnder18
        {
            get { return _numberOfKidsUnder18; }
            set
            {
                SetProperty(ref _numberOfKidsUnder18, value);
                // A lifted comparison with a null count is false, so the button shows only when
                // some count is above zero: under 18 null and over 18 = 2 gives true, both null
                // gives false.
                IsFamilyBonusButtonVisible = _numberOfKidsUnder18 > 0 || _numberOfKidsOver18 > 0;
            }
        }

        public int? NumberOfKidsOver18
        {
            get { return _numberOfKidsOver18; }
            set
            {
                SetProperty(ref _numberOfKidsOver18, value);
                // Same rule as the setter above, so the flag is correct whichever count changes
                // last.
                IsFamilyBonusButtonVisible = _numberOfKidsOver18 > 0 || _numberOfKidsUnder18 > 0;
            }
        }

        public bool IsFamilyBonusButtonVisible
        {
            get { return _isFamilyBonusButtonVisible; }
            set { SetProperty(ref _isFamilyBonusButtonVisible, value); }
        }

        public bool HasFamilyBonusChildAllowance
        {
            get { return _hasFamilyBonusChildAllowance; }
            set { SetProperty(ref _hasFamilyBonusChildAllowance, value); }
        }

        public bool HasFamilyBonusSplit
        {
            get { return _hasFamilyBonusSplit; }
            set { SetProperty(ref _hasFamilyBonusSplit, value); }
        }

        #endregion

        public GrossNetCalculatorViewModel()
        {
            // InitOptions has to run first, because the Province lookup below searches _provinces
            // and UpdateYearsList fills YearItems.
            InitOptions();

            // Fields are assigned directly, so the YearIndex setter and its UpdateFromYearIndex
            // call do not run during construction; -1 means no year until UpdateYearsList clamps
            // it.
            _yearIndex = -1;
            _timeFrameIndex = 0;
            _incomeTypeIndex = 0;
            _jobTypeIndex = 0;
            // If Vienna is not in the array, FindIndex gives -1 and CreateParameters falls back to
            // the first province.
            _provinceIndex = Array.FindIndex(_provinces, p => p == Province.Vienna);
            _commuterAllowanceIndex = 0;
            _commuterMonthFrequencyIndex = 0;

            _hasPensionPlan = true;

            // With _yearIndex at -1, each check returns false without reading YearItems.
            _isCommuterAllowanceVisible = CheckIsCommuterAllowanceVisible(_yearIndex);
            _isFamilyBonusVisible = CheckIsFamilyBonusVisible(_yearIndex);
            _isFamilyBonusChildAllowanceVisible = CheckIsFamilyBonusChildAllowanceVisible(_yearIndex);

            _hasFamilyBonusChildAllowance = false;
            _hasFamilyBonusSplit = false;

            // Starts the asynchronous year load, which is not awaited, so the constructor may
            // return before the years arrive and YearIndex is set.
            UpdateYearsList();
        }

        private void InitOptions()
        {
            _yearItems = new ObservableCollection<GrossNetYearListItem>();

            _timeFrames = EnumExtensions.GetValues<TimeFrame>().ToArray();
            // Income types come from IncomeType.GetEntries instead of an enum, so the picker lists
            // whatever that method returns.
            _incomeTypes = IncomeType.GetEntries().ToArray();
            _jobTypes = EnumExtensions.GetValues<JobType>().ToArray();
            _provinces = EnumExtensions.GetValues<Province>().ToArray();
            _commuterAllowances = EnumExtensions.GetValues<CommuterAllowance>().ToArray();
            _commuterMonthFrequencies = EnumExtensions.GetValues<CommuterMonthFrequency>().ToArray();
        }

        public override void OnViewAppearing()
        {
            base.OnViewAppearing();
            // The subscription lives only while the view is shown and is removed again in
            // OnViewDisappearing, so the handler does not run for a hidden view.
            SubscribeToMessages();
        }

        public override void OnViewDisappearing()
        {
            base.OnViewDisappearing();
            UnsubscribeFromMessages();
        }

        private void SubscribeToMessages()
        {
            // Each years-imported message from GrossNetYearsImportManager reloads the whole list
            // and re-clamps the selection.
            MessagingCenter.Subscribe<GrossNetYearsImportManager>(this, GrossNetYearsImportManager.GrossNetYearsImportedMessage, (manager) =>
            {
                UpdateYearsList();
            });
        }

        private void UnsubscribeFromMessages()
        {
            // Removes the subscription for this instance and this message name only.
            MessagingCenter.Unsubscribe<GrossNetYearsImportManager>(this, GrossNetYearsImportManager.GrossNetYearsImportedMessage);
        }

        private async void UpdateYearsList()
        {
            // Any busy indicator bound to IsBusy stays on across the awaited query.
            IsBusy = true;

            var queries = Resolver.Resolve<IGrossNetYearsQueries>();
            var years = await queries.GetGrossNetYears();

            // The collection is replaced, not cleared, so bindings see a new YearItems instance.
            YearItems = new ObservableCollection<GrossNetYearListItem>(years.Select(y => new GrossNetYearListItem(y)));
            // The current index is clamped into the new list: -1 with 3 years gives Max(-1,0)=0,
            // Min(0,2)=0, the first year; 5 with 3 years gives 2; an empty list gives -1. Going
            // through the property also refreshes the visibility flags.
            YearIndex = YearItems.Count > 0 ? Math.Min(Math.Max(YearIndex, 0), YearItems.Count - 1) : -1;

            IsBusy = false;
        }

        private void UpdateFromYearIndex()
        {
            IsCommuterAllowanceVisible = CheckIsCommuterAllowanceVisible(YearIndex);
            IsFamilyBonusVisible = CheckIsFamilyBonusVisible(_yearIndex);
            IsFamilyBonusChildAllowanceVisible = CheckIsFamilyBonusChildAllowanceVisible(_yearIndex);
        }

        private bool CheckIsCommuterAllowanceVisible(int yearIndex)
        {
            bool result = false;

            // Any out-of-range index, including -1 and any index into an empty list, gives false.
            if (yearIndex >= 0 && yearIndex < YearItems.Count)
                result = YearItems[yearIndex].HasCommuterAllowance;

            return result;
        }

        private bool CheckIsFamilyBonusVisible(int yearIndex)
        {
            bool result = false;

            if (yearIndex >= 0 && yearIndex < YearItems.Count)
                result = YearItems[yearIndex].HasFamilyBonus;

            return result;
        }

        private bool CheckIsFamilyBonusChildAllowanceVisible(int yearIndex)
        {
            bool result = false;

            if (yearIndex >= 0 && yearIndex < YearItems.Count)
                result = YearItems[yearIndex].HasFamilyBonusChildAllowance && CheckIsFamilyBonusVisible(yearIndex);

            return result;
        }

        public ICommand CalculateEmployeeCommand
        {
            get
            {
                if(_calculateEmployeeCommand == null)
                {
                    // Created on first access and reused, like the other commands here.
                    _calculateEmployeeCommand = this.CreateCalculateCommand<GrossNetCalculatorEmployeeResultViewModel>();
                }
                return _calculateEmployeeCommand;
            }
        }

        public ICommand CalculateEmployerCommand
        {
            get
            {
                if (_calculateEmployerCommand == null)
                {
                    _calculateEmployerCommand = this.CreateCalculateCommand<GrossNetCalculatorEmployerResultViewModel>();
                }
                return _calculateEmployerCommand;
            }
        }

        public ICommand CalculateFamilyBonus
        {
            get
            {
                if (_calculateFamilyBonusCommand == null)
                {
                    _calculateFamilyBonusCommand = this.CreateCalculateCommand<GrossNetCalculatorFamilyBonusViewModel>();
                }
                return _calculateFamilyBonusCommand;
            }
        }

        public ICommand ShowHelpCommand
        {
            get
            {
                if(_showHelpCommand == null)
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
        /// The constraint allows only result view models, because the navigation callback below
        /// sets GrossNetParameters on the new view model.
        /// </summary>
        private ICommand CreateCalculateCommand<TViewModel>() where TViewModel : GrossNetCalculatorResultViewModel
        {
            return new Command(() =>
            {
                // The parameters are built inside the command, so each run takes the form's
                // current values rather than those present when the command was created.
                Navigation.PushAsync<TViewModel>((viewModel, page) =>
                {
                    // Assigning the parameters starts the calculation in the result view model
                    // through its GrossNetParameters setter.
                    viewModel.GrossNetParameters = CreateParameters();
                }, true);
            });
        }

        private GrossNetParameters CreateParameters()
        {
            // Nullable inputs become 0 and negative picker indices fall back to the first option,
            // so the model is always complete even if the user entered nothing.
            var commuterInfo = new GrossNetCommuterModel
            {
                CommuterAllowance = CommuterAllowanceIndex < 0 ? CommuterAllowances[0] : CommuterAllowances[CommuterAllowanceIndex],
                CommuterKm = CommuterKm ?? 0d,
                CommuterNoPublicTransport = CommuterNoPublicTransport,
                CommuterMonthFrequency = CommuterMonthFrequencyIndex < 0 ? CommuterMonthFrequencies[0] : CommuterMonthFrequencies[CommuterMonthFrequencyIndex]
            };

            // Null child counts become 0, so the family bonus part of the parameters always
            // carries numbers.
            var familyBonusKids = new GrossNetKidsItemModel
            {
                FamilyBonusNumberOfKidsUnder18 = NumberOfKidsUnder18 ?? 0,
                FamilyBonusNumberOfKidsOver18 = NumberOfKidsOver18 ?? 0
            };

            return new GrossNetParameters()
            {
                Year = YearIndex < 0 ? 0 : int.Parse(YearItems[YearIndex].Id),
                Income = Income ?? 0d,
                IncomeType = IncomeTypeIndex < 0 ? IncomeTypes[0] : IncomeTypes[IncomeTypeIndex],
                TimeFrame = TimeFrameIndex < 0 ? TimeFrames[0] : TimeFrames[TimeFrameIndex],
                MaterialIncome = MaterialIncome ?? 0d,
                TaxFreeIncome = TaxFreeIncome ?? 0d,
                JobType = JobTypeIndex < 0 ? JobTypes[0] : JobTypes[JobTypeIndex],
                IsSingleIncome = IsSingleIncome,
                NumberOfKids = NumberOfKids ?? 0,
                FamilyBonusKids = familyBonusKids,
                Province = ProvinceIndex < 0 ? Provinces[0] : Provinces[ProvinceIndex],
                CommuterInfo = commuterInfo,
                HasPensionPlan = HasPensionPlan,
                HasFamilyBonusSplit = HasFamilyBonusSplit,
                HasFamilyBonusChildAllowance = HasFamilyBonusChildAllowance
            };
        }
    }
}
