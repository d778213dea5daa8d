/*
 * Builds the five entries of the duty list menu, plus static page factories that this menu and
 * MenuConfiguration both call. Each entry's CreatePage delegate defers to one factory. The limits
 * and info pages are plain view-model pages. The shopping, relocation and car pages go through
 * CreateDutyPage, which resolves the duty query service and takes the category key that the given
 * selector reads from it. It then loads that category synchronously and picks a list page when the
 * category has subcategories, or a detail page otherwise.
 */
using System;
using System.Threading.Tasks;
using ALNEVEX.Core.Queries.Duty;
using ALNEVEX.Extensions;
using ALNEVEX.Models;
using ALNEVEX.ViewModels.Duty;
using Xamarin.Forms;
using XLabs.Ioc;

namespace ALNEVEX.Configurations
{
    public class DutyConfiguration : IListMenuConfiguration
    {
        public ALNEVEX.Models.MenuItem[] MenuItems
        {
            get;
            private set;
        }

        public DutyConfiguration()
        {
            CreateMenuItems();
        }

        private void CreateMenuItems()
        {
            MenuItems = new ALNEVEX.Models.MenuItem[]
            {
                new ALNEVEX.Models.MenuItem
                {
                    Id = "limits",
                    Title = "Freigrenzen, Freimengen",
                    Text = "Einreiseinformationen für alle, die in Österreich wohnen.",
                    Icon = "duty_free.png",
                    CreatePage = () =>
                    {
                        return CreateLimitsPage();
                    },
                },
                new ALNEVEX.Models.MenuItem
                {
                    Id = "shopping",
                    Title = "Internetshopping, Versandhandel",
                    Text = "Zoll-Tipps für problemloses Einkaufen.",
                    Icon = "duty_online.png",
                    CreatePage = () =>
                    {
                        return CreateShoppingPage();
                    },
                },
                new ALNEVEX.Models.MenuItem
                {
                    Id = "relocation",
                    Title = "Übersiedlungen",
                    Text = "Hinweise für Ihren Umzug aus dem Ausland nach Österreich.",
                    Icon = "duty_move.png",
                    CreatePage = () =>
                    {
                        return CreateRelocationPage();
                    },
                },
                new ALNEVEX.Models.MenuItem
                {
                    Id = "car",
                    Title = "Auto",
                    Text = "Regeln in Sachen Auto-Import, Reparaturen im Ausland etc..",
                    Icon = "duty_car.png",
                    CreatePage = () =>
                    {
                        return CreateCarPage();
                    },
                },
                new ALNEVEX.Models.MenuItem
                {
                    Id = "info",
                    Title = "Zollauskunft",
                    Text = "Ihr direkter Ansprechpartner bei Zollfragen.",
                    Icon = "duty_info.png",
                    ShowDivider = false,
                    CreatePage = () =>
                    {
                        return CreateInfoPage();
                    },
                },
            };
        }

        /// <summary>
        /// The selector receives the resolved query object, so each caller chooses which of its key
        /// properties to use, for example q =&gt; q.CarCategoryKey.
        /// </summary>
        private static Page CreateDutyPage(Func<IDutyInformationQueries, string> categoryKeyProvider)
        {
            var dutyQuery = Resolver.Resolve<IDutyInformationQueries>();
            // Task.Run plus Result turns the asynchronous lookup into a blocking call: the calling
            // thread waits until the category is loaded. An exception from the lookup surfaces
            // here wrapped in an AggregateException.
            var dutyCategory = (Task.Run(() => dutyQuery.GetDutyCategory(categoryKeyProvider(dutyQuery))).Result);

            // A null SubCategories gives a null count, and null > 0 is false. So a category
            // without a list goes to the detail page, the same as one with zero subcategories;
            // three subcategories would give the list page.
            if (dutyCategory.SubCategories?.Count > 0)
            {
                return ViewFactoryExtensions.CreatePage<DutyLimitsListViewModel>(
                    (viewModel, page) => { viewModel.DutyLimits = dutyCategory; });
            }
            else
            {
                return ViewFactoryExtensions.CreatePage<DutyLimitsDetailsViewModel>(
                    (viewModel, page) => { viewModel.DutyLimits = dutyCategory; });
            }
        }

        /// <summary>
        /// Public and static so the main menu can build the same pages without an instance of this
        /// class.
        /// </summary>
        public static Page CreateLimitsPage()
        {
            return ViewFactoryExtensions.CreatePage<CountriesListViewModel>();
        }

        public static Page CreateShoppingPage()
        {
            return CreateDutyPage(q => q.ShoppingCategoryKey);
        }

        public static Page CreateRelocationPage()
        {
            return CreateDutyPage(q => q.MoveCategoryKey);
        }

        public static Page CreateCarPage()
        {
            return CreateDutyPage(q => q.CarCategoryKey);
        }

        public static Page CreateInfoPage()
        {
            return ViewFactoryExtensions.CreatePage<DutyInformationOfficeViewModel>();
        }

        public Task<ALNEVEX.Models.MenuItem[]> TaskMenuItems()
        {
            return new Task<ALNEVEX.Models.MenuItem[]>(() =>
            {
                return null;
            });
        }
    }
}
