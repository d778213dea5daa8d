/*
 * Starts the app by running a bootstrapper and showing RootPage, then runs five imports through
 * managers resolved from the XLabs Resolver each time the app starts or resumes.
 */
using Xamarin.Forms;
using ALNEVEX.Pages;
using ALNEVEX.Helpers;
using XLabs.Ioc;

namespace ALNEVEX
{
	public partial class App : Application
	{
		public App ()
		{
			InitializeComponent ();
            var bootstrapper = new Bootstrapper();
            // Runs in the constructor, so it has finished before OnStart or OnResume reach any
            // Resolver.Resolve call.
            bootstrapper.Run();
            
			MainPage = new RootPage();
		}

		protected override void OnStart ()
		{
            this.PerformImports();

        }

        protected override void OnSleep ()
		{
		}

		protected override void OnResume ()
		{
            // The imports repeat on every resume, not only on first start.
            this.PerformImports();
        }

        /// <summary>
        /// Each manager is resolved anew on every call, and the Import calls run one after another
        /// in the order shown.
        /// </summary>
        private void PerformImports()
        {
            var netYearsImportManager = Resolver.Resolve<GrossNetYearsImportManager>();
            netYearsImportManager.Import();
            

            var officeImportManager = Resolver.Resolve<OfficesImportManager>();
            officeImportManager.Import();


            var countriesImportManager = Resolver.Resolve<CountriesImportManager>();
            countriesImportManager.Import();


            var dutyImportManager = Resolver.Resolve<DutyImportManager>();
            dutyImportManager.Import();


            var overviewImportManager = Resolver.Resolve<OverviewsImportManager>();
            overviewImportManager.Import();
        }
    }
}
