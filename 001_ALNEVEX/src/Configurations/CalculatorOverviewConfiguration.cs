/*
 * Supplies the two entries of the calculator list menu and refreshes their subtitles from stored
 * overview records. The constructor builds the MenuItems array once. Each TaskMenuItems call
 * queries the overviews, matches them by name, and writes value and visibility into the existing
 * items before returning that same array. CreatePage delegates build a calculator page only when
 * invoked, so no view model exists until an entry is opened.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using ALNEVEX.Extensions;
using ALNEVEX.ViewModels.Calculators;
using Xamarin.Forms;
using XLabs.Ioc;

namespace ALNEVEX.Configurations
{
    public class CalculatorOverviewConfiguration : IListMenuConfiguration
    {
        public ALNEVEX.Models.MenuItem[] MenuItems
        {
            get;
            private set;
        }

        public CalculatorOverviewConfiguration()
        {
            CreateMenuItems();
        }

        private void CreateMenuItems()
        {
            MenuItems = new ALNEVEX.Models.MenuItem[]
            {
                new ALNEVEX.Models.MenuItem
                {
                    Id = "calcgrossnet",
                    Title = "Brutto-Netto-Rechner",
                    SubTitle = "",
                    SubTitleVisible = false,
                    Text = "Berechnen Sie aus Ihrem Brutto-Gehalt Ihr Netto-Gehalt oder auch umgekehrt (für Dienstnehmer und Dienstgeber).",
                    Icon = "calculator_coins.png",
                    CreatePage = () => ViewFactoryExtensions.CreatePage<TempGrossNetCalculatorViewModel>(),
                },

                new ALNEVEX.Models.MenuItem
                {
                    Id = "calccommuter",
                    Title = "Pendlerrechner",
                    SubTitle = "",
                    SubTitleVisible = false,
                    Text = "Rechtsverbindlicher Rechner für den Bezug der Pendlerpauschale/ des Pendlereuros. Nur online verfügbar.",
                    Icon = "calculator_car.png",
                    ShowDivider = false,
                    CreatePage = () => ViewFactoryExtensions.CreatePage<CommuterCalculatorViewModel>()
                }
            };
        }

        /// <summary>
        /// Explicit interface implementation, reachable only through an IListMenuConfiguration
        /// reference. It hands back the UpdateOverlays task without awaiting it.
        /// </summary>
        Task<Models.MenuItem[]> IListMenuConfiguration.TaskMenuItems()
        {
            return UpdateOverlays();
        }

        private async Task<Models.MenuItem[]> UpdateOverlays()
        {
            // Resolves the query service from the container on every call and copies the result
            // into a list so Find can be used.
            var overviews = (await Resolver.Resolve<ALNEVEX.Core.Queries.Overviews.IOverviewsQueries>().GetOverviews()).ToList();
            // Names are compared exactly and case-sensitively. With duplicates, Find takes the
            // first in list order.
            var commuterOverview = overviews.Find(o => o.OverviewName == "pendlerrechner");
            var grossnetOverview = overviews.Find(o => o.OverviewName == "bruto-netto-rechner");

            // Changes the existing items in place and returns the same array, so holders of
            // MenuItems also see the new subtitles. An overview that is not stored hides its
            // entry's subtitle.
            foreach (var item in MenuItems)
            {
                // Items whose Id matches neither case are left unchanged.
                switch (item.Id)
                {
                    case "calcgrossnet":
                        item.SubTitle = grossnetOverview?.OverviewValue;
                        item.SubTitleVisible = grossnetOverview?.ShowOverview ?? false;
                        break;
                    case "calccommuter":
                        item.SubTitle = commuterOverview?.OverviewValue;
                        item.SubTitleVisible = commuterOverview?.ShowOverview ?? false;
                        break;
                }
            }

            return MenuItems;
        }
    }
}
