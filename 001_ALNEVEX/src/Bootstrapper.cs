/*
 * Pairs each page type of the app with the view model type that drives it by handing every pair to
 * ViewFactory.Register, and Run is the entry point that triggers this. The constructor does
 * nothing, so no pairing happens until Run is called on an instance. The pairs are registered in
 * one fixed sequence, and none is checked or returned here.
 */
using ALNEVEX.Mvvm;
using ALNEVEX.Pages;
using ALNEVEX.ViewModels;

namespace ALNEVEX
{
    /// <summary>
    /// Holds no state; its only work is the registration sequence that Run starts.
    /// </summary>
    public class Bootstrapper
    {
        public Bootstrapper()
        {
        }

        /// <summary>
        /// Run's whole effect is the call to RegisterViews, so calling it twice repeats every
        /// registration.
        /// </summary>
        public void Run()
        {
            RegisterViews();
        }

        /// <summary>
        /// Each call passes the page type first and its view model type second as generic
        /// arguments.
        /// </summary>
        private void RegisterViews()
        {
            ViewFactory.Register<MenuPage, ViewModels.Menu.MenuViewModel>();
            ViewFactory.Register<HomePage, HomeViewModel>();
            // OverviewListPage is paired here with the duty overview view model, and again further
            // down with the calculator overview view model.
            ViewFactory.Register<OverviewListPage, ViewModels.Duty.DutyOverviewViewModel>();
            ViewFactory.Register<CountriesListPage, ViewModels.Duty.CountriesListViewModel>();
            ViewFactory.Register<DutyLimitsListPage, ViewModels.Duty.DutyLimitsListViewModel>();
            ViewFactory.Register<DutyLimitsDetailsPage, ViewModels.Duty.DutyLimitsDetailsViewModel>();
            ViewFactory.Register<DutyLimitsTobaccosCalculatorPage, ViewModels.Duty.DutyLimitsTobaccosCalculatorViewModel>();
            ViewFactory.Register<DutyInformationOfficePage, ViewModels.Duty.DutyInformationOfficeViewModel>();
            ViewFactory.Register<GroupedNewsListPage, ViewModels.News.OverviewNewsViewModel>();
            ViewFactory.Register<NewsListPage, ViewModels.News.PressNewsViewModel>();
            ViewFactory.Register<NewsDetailsPage, ViewModels.News.NewsDetailsViewModel>();
            ViewFactory.Register<OfficesOverviewPage, ViewModels.Offices.OfficesOverviewViewModel>();
            ViewFactory.Register<OfficesListPage, ViewModels.Offices.OfficesListViewModel>();
            ViewFactory.Register<OfficeDetailsPage, ViewModels.Offices.OfficeDetailsViewModel>();
            ViewFactory.Register<OfficesMapPage, ViewModels.Offices.OfficesMapViewModel>();
            // This is the second pairing of OverviewListPage, this time with
            // CalculatorOverviewViewModel.
            ViewFactory.Register<OverviewListPage, ViewModels.Calculators.CalculatorOverviewViewModel>();
            ViewFactory.Register<GrossNetCalculatorPage, ViewModels.Calculators.GrossNetCalculatorViewModel>();
            ViewFactory.Register<GrossNetCalculatorEmployerResultPage, ViewModels.Calculators.GrossNetCalculatorEmployerResultViewModel>();
            ViewFactory.Register<GrossNetCalculatorEmployeeResultPage, ViewModels.Calculators.GrossNetCalculatorEmployeeResultViewModel>();
            ViewFactory.Register<GrossNetCalculatorFamilyBonusResultPage, ViewModels.Calculators.GrossNetCalculatorFamilyBonusViewModel>();
            // In this list, HelpPage is registered only with the gross-net calculator's help view
            // model.
            ViewFactory.Register<HelpPage, ViewModels.Calculators.GrossNetCalculatorHelpViewModel>();
            ViewFactory.Register<CommuterCalculatorPage, ViewModels.Calculators.CommuterCalculatorViewModel>();
            ViewFactory.Register<TempGrossNetCalculatorPage, ViewModels.Calculators.TempGrossNetCalculatorViewModel>();
            ViewFactory.Register<ImprintPage, ViewModels.Imprint.ImprintViewModel>();
        }
    }
}
