/*
 * Defines the flat list of side-menu entries. Each Level 1 entry sits right after the Level 0
 * entry whose Id it extends, such as calculators-grossnet after calculators. Every entry except
 * imprint carries a CreatePage delegate that builds a fresh page and wraps it in its own
 * NavigationPage. The duty entries reuse DutyConfiguration's static factories, and the news
 * entries set a title and call Update. The imprint entry has a CustomAction that opens an external
 * browser instead of returning a page.
 */
using ALNEVEX.Extensions;
using ALNEVEX.Models;
using ALNEVEX.ViewModels;
using ALNEVEX.ViewModels.Calculators;
using ALNEVEX.ViewModels.Duty;
using ALNEVEX.ViewModels.News;
using ALNEVEX.ViewModels.Offices;
using Xamarin.Forms;

namespace ALNEVEX.Configurations
{
    public class MenuConfiguration
    {
        /// <summary>
        /// The array is built once per instance. Pages are created lazily, only when a delegate
        /// runs, so building the menu constructs no view model.
        /// </summary>
        public MenuConfiguration()
        {
            CreateMenuItems();
        }

        public ALNEVEX.Models.MenuItem[] MenuItems
        {
            get;
            private set;
        }

        private void CreateMenuItems()
        {
            // Each delegate call returns a new page inside a new navigation stack, so reopening an
            // entry starts at its root page rather than restoring the previous one.
            this.MenuItems = new ALNEVEX.Models.MenuItem[]
            {
                new ALNEVEX.Models.MenuItem
                {
                    Id = "home",
                    Title = "Übersicht",
                    Icon = null,
                    Level = 0,
                    CreatePage = () =>
                    {
                        // Builds the same root that RootPage shows at start-up, wrapped the same
                        // way.
                        return CreateNavigationPage(ViewFactoryExtensions.CreatePage<HomeViewModel>());
                    },
                },
                new ALNEVEX.Models.MenuItem
                {
                    Id = "news",
                    Title = "Nachrichten",
                    Icon = null,
                    Level = 0,
                    CreatePage = () =>
                    {
                        // The callback passed to CreatePage receives the new view model and page.
                        // Here it sets the page title and calls Update on the view model.
                        return CreateNavigationPage(ViewFactoryExtensions.CreatePage<OverviewNewsViewModel>((viewModel, page) =>
                        {
                            page.Title = "Newsübersicht";
                            viewModel.Update();
                        }));
                    },
                },
                new ALNEVEX.Models.MenuItem
                {
                    Id = "news-press",
                    Title = "News",
                    Icon = null,
                    Level = 1,
                    CreatePage = () =>
                    {
                        // Same pattern as the news overview entry, with the press news view model
                        // and its own title.
                        return CreateNavigationPage(ViewFactoryExtensions.CreatePage<PressNewsViewModel>((viewModel, page) =>
                        {
                            page.Title = "News";
                            viewModel.Update();
                        }));
                    },
                },
                new ALNEVEX.Models.MenuItem
                {
                    Id = "offices",
                    Title = "Finanzamtsuche",
                    Icon = null,
                    Level = 0,
                    CreatePage = () =>
                    {
                        return CreateNavigationPage(ViewFactoryExtensions.CreatePage<OfficesOverviewViewModel>());
                    },
                },
                new ALNEVEX.Models.MenuItem
                {
                    Id = "calculators",
                    Title = "Rechner & Ratgeber",
                    Icon = null,
                    Level = 0,
                    CreatePage = () =>
                    {
                        return CreateNavigationPage(ViewFactoryExtensions.CreatePage<CalculatorOverviewViewModel>());
                    },
                },
                new ALNEVEX.Models.MenuItem
                {
                    Id = "calculators-grossnet",
                    Title = "Brutto-Netto-Rechner",
                    Icon = null,
                    Level = 1,
                    CreatePage = () =>
                    {
                        // These two entries open the same view models as the items in
                        // CalculatorOverviewConfiguration, but each as a separate navigation root.
                        return CreateNavigationPage(ViewFactoryExtensions.CreatePage<TempGrossNetCalculatorViewModel>());
                    },
                },
                new ALNEVEX.Models.MenuItem
                {
                    Id = "calculators-commuter",
                    Title = "Pendlerrechner",
                    Icon = null,
                    Level = 1,
                    CreatePage = () =>
                    {
                        return CreateNavigationPage(ViewFactoryExtensions.CreatePage<CommuterCalculatorViewModel>());
                    },
                },
                new ALNEVEX.Models.MenuItem
                {
                    Id = "duty",
                    Title = "Zoll",
                    Icon = null,
                    Level = 0,
                    CreatePage = () =>
                    {
                        return CreateNavigationPage(ViewFactoryExtensions.CreatePage<DutyOverviewViewModel>());
                    },
                },
                new ALNEVEX.Models.MenuItem
                {
                    Id = "duty-limits",
                    Title = "Freigrenzen, Freimengen",
                    Icon = null,
                    Level = 1,
                    CreatePage = () =>
                    {
                        // Duty entries delegate to DutyConfiguration so both menus build identical
                        // pages. The shopping, move and car factories block the caller while their
                        // category loads.
                        return CreateNavigationPage(DutyConfiguration.CreateLimitsPage());
                    },
                },
                new ALNEVEX.Models.MenuItem
                {
                    Id = "duty-shopping",
                    Title = "Internetshopping, Versandhandel",
                    Icon = null,
                    Level = 1,
                    CreatePage = () =>
                    {
                        return CreateNavigationPage(DutyConfiguration.CreateShoppingPage());
                    },
                },
                new ALNEVEX.Models.MenuItem
                {
                    Id = "duty-move",
                    Title = "Übersiedlung",
                    Icon = null,
                    Level = 1,
                    CreatePage = () =>
                    {
                        return CreateNavigationPage(DutyConfiguration.CreateRelocationPage());
                    },
                },
                new ALNEVEX.Models.MenuItem
                {
                    Id = "duty-car",
                    Title = "Auto",
                    Icon = null,
                    Level = 1,
                    CreatePage = () =>
                    {
                        return CreateNavigationPage(DutyConfiguration.CreateCarPage());
                    },
                },
                new ALNEVEX.Models.MenuItem
                {
                    Id = "duty-info",
                    Title = "Zollauskunft",
                    Icon = null,
                    Level = 1,
                    CreatePage = () =>
                    {
                        return CreateNavigationPage(DutyConfiguration.CreateInfoPage());
                    },
                },
                new ALNEVEX.Models.MenuItem
                {
                    Id = "imprint",
                    Title = "Impressum",
                    Icon = null,
                    Level = 0,
                    CustomAction = () =>
                    {
                        // This entry has no CreatePage; the action opens the imprint address
                        // through BrowserHelper instead of producing a page.
                        ALNEVEX.Helpers.BrowserHelper.OpenBrowser("https://www.finance-portal.example/services/impressum/impressum.html");
                    }
                },
            };
        }

        /// <summary>
        /// Wraps a root page in a new NavigationPage, giving each menu destination its own back
        /// stack.
        /// </summary>
        private NavigationPage CreateNavigationPage(Page root)
        {
            return new NavigationPage(root);
        }
    }
}
