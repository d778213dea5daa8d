/*
 * Checks the customs pages of the running app: the overview entries, the country list, the
 * per-country rule pages, the tobacco calculator and the information office, all on data the app
 * imported at start. Pages are opened by tapping lines found by text. Where taps can't reach a
 * case, the test pushes or removes a page inside Phone.Run and then refreshes the screen with a
 * command. List rows are tapped with their leading spaces, so Number, which takes the first
 * matching line, skips titles that contain the same word.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using ALNEVEX.Core.Queries.Duty;
using ALNEVEX.Mvvm;
using ALNEVEX.ViewModels.Duty;
using Xamarin.Forms;
using XLabs.Ioc;
using Xunit;

namespace ALNEVEX.Tests
{
    /// <summary>
    /// The customs jobs on the phone, on the duty data and countries the imports stored.
    /// </summary>
    public class DutyTests
    {
        /// <summary>
        /// Opens the limits page from the start screen, then the named country's list of
        /// categories.
        /// </summary>
        static DeviceApp OpenCountry(string country)
        {
            var app = new DeviceApp();
            app.Tap("Freigrenzen, Freimengen");
            app.Tap("  " + country);
            return app;
        }

        [Fact]
        public void DutyOverviewListsItsFiveEntriesAndEachOpensItsPage()
        {
            var app = new DeviceApp();
            app.Do("menu");
            // The customs overview is element 4 of the menu.
            var overview = app.Do("tap 4");
            Assert.StartsWith("== Zoll Überblick", overview);
            var entries = new[] { ("Freigrenzen, Freimengen", "Freigrenzen und Freimengen"), ("Internetshopping, Versandhandel", "Internetshopping"), ("Übersiedlungen", "Übersiedlungen"), ("Auto", "Auto"), ("Zollauskunft", "Zollauskunft") };
            foreach (var (entry, title) in entries)
            {
                // The " · " suffix matches the overview row with its subtitle, and back returns to
                // the overview before the next entry is tapped.
                Assert.StartsWith("== " + title, app.Tap("  " + entry + " · "));
                app.Do("back");
            }
            Assert.Contains("Internetshopping, Versandhandel · Zoll-Tipps für problemloses Einkaufen.", app.Screen);
        }

        [Fact]
        public void RemovingTheShownOverviewReturnsToThePageBelow()
        {
            var app = new DeviceApp();
            app.Do("menu", "tap 4");
            Task removal = null;
            // The shown overview removes itself through its own navigation. The returned task is
            // waited on only after Run returns, and the screen command then shows the main
            // overview below it.
            app.Phone.Run(() =>
            {
                var overview = DeviceApp.ShownViewModel<DutyOverviewViewModel>();
                removal = overview.Navigation.RemoveAsync(overview);
            });
            Assert.True(removal.Wait(TimeSpan.FromSeconds(20)));
            Assert.StartsWith("== Übersicht", app.Do("screen"));
        }

        [Fact]
        public void CountriesAreSortedAndDrawnByTheirRendererAndRefreshedAfterTheImport()
        {
            DeviceApp app = null;
            // The app starts without network, so the country list lacks the imported countries.
            // Home sends the app to the background while it is still offline.
            DeviceApp.Offline(() =>
            {
                app = new DeviceApp();
                Assert.DoesNotContain("Deutschland", app.Tap("Freigrenzen, Freimengen"));
                app.Do("home");
            });
            // With the network back, return brings the app to the front. Each element line holding
            // "]   " gives the text after that marker, the country name.
            var countries = app.Do("return").Split('\n').Where(l => l.StartsWith("[") && l.Contains("]   ")).Select(l => l.Substring(l.IndexOf("]   ") + 4));

            // The names come out sorted, though the list had been shown before any of these
            // countries were on it.
            Assert.Equal(new[] { "Andorra", "Deutschland", "Italien", "Schweiz", "Türkei" }, countries);
        }

        /// <summary>
        /// Each row pairs a country and a category with the rule its stored HTML holds. Andorra and
        /// Deutschland, for example, differ for alcohol (S6 against E).
        /// </summary>
        [Theory]
        [InlineData("Deutschland", "Alkohol", "Alkohol: Regel E")]
        [InlineData("Andorra", "Alkohol", "Alkohol: Regel S6")]
        [InlineData("Schweiz", "Arzneimittel", "Arzneimittel: Regel S2")]
        [InlineData("Türkei", "Reisefreigrenze", "Reisefreigrenze: Regel D")]
        [InlineData("Deutschland", "Rauchwaren", "Rauchwaren: Regel E")]
        public void ACategoryShowsTheHtmlForTheCountrysRule(string country, string category, string html)
        {
            var app = OpenCountry(country);
            var details = app.Tap("  " + category);
            Assert.StartsWith("== " + category, details);
            Assert.Contains("(Web) " + category + " " + html, details);
            // The HTML source uses the app's asset folder as its base URL, so relative references
            // in it resolve there.
            Assert.Equal("file:///android_asset/", ((HtmlWebViewSource)DeviceApp.ShownViewModel<DutyLimitsDetailsViewModel>().HtmlSource).BaseUrl);
        }

        [Fact]
        public void ACategoryWithSubCategoriesListsThem()
        {
            var app = OpenCountry("Schweiz");
            var pets = app.Tap("  Heimtiere");
            // Heimtiere has subcategories, so it opens a list headed with the chosen country. The
            // subcategory then shows that country's rule.
            Assert.StartsWith("== Heimtiere\nWarenauswahl für Schweiz", pets);
            Assert.Contains("(Web) Hunde und Hauskatzen Hunde und Hauskatzen: Regel S3", app.Tap("  Hunde und Hauskatzen"));
        }

        [Fact]
        public void TobaccoCalculatorSharesOneAllowanceBetweenTheFourAmounts()
        {
            var app = OpenCountry("Türkei");
            Assert.StartsWith("== Rauchwarenrechner", app.Tap("  Rauchwaren"));
            var calculator = DeviceApp.ShownViewModel<DutyLimitsTobaccosCalculatorViewModel>();
            Assert.Contains("0% der Gesamtmenge erreicht", app.Screen);

            // "set n v" writes a value into element n. 100 pieces plus 125 grams together reach
            // 100%, so the four amounts draw on one shared allowance.
            app.Do("set 2 100", "set 11 125");
            Assert.Contains("100% der Gesamtmenge erreicht", app.Screen);
            Assert.Contains("100 Stück\n", app.Screen);
            Assert.Contains("125 Gramm\n", app.Screen);
            Assert.True(calculator.IsWithinLimits);
            Assert.Equal((Color)Application.Current.Resources["ALNEVEXTobaccosCalculatorPositiveUpper"], calculator.PercentageColor);

            // One tap of + pushes the total past 100%, which clears IsWithinLimits and switches to
            // the negative colour resource.
            app.Tap("(Button) +");
            Assert.Contains("Die Gesamtmenge wird überschritten.", app.Screen);
            Assert.False(calculator.IsWithinLimits);
            Assert.Equal((Color)Application.Current.Resources["ALNEVEXTobaccosCalculatorNegative"], calculator.PercentageColor);

            // Mehr Info opens the country's tobacco rule, D for Türkei.
            Assert.Contains("(Web) Rauchwaren Rauchwaren: Regel D", app.Tap("Mehr Info"));
        }

        [Fact]
        public void TobaccoInAListWithoutCountryOpensItsDetails()
        {
            var app = new DeviceApp();
            var queries = Resolver.Resolve<IDutyInformationQueries>();
            var limits = DeviceApp.Wait(queries.GetDutyCategory(queries.LimitsCategoryKey));
            app.Do("menu");
            // The callback sets DutyLimits on the new view model before its page is shown, with no
            // country chosen.
            app.Phone.Run(() => DeviceApp.ShownViewModel<ViewModel>().Navigation.PushAsync<DutyLimitsListViewModel>((viewModel, page) => viewModel.DutyLimits = limits));
            app.Do("screen");
            // Without a country, tobacco opens its details page rather than the calculator that
            // OpenCountry leads to.
            Assert.StartsWith("== Rauchwaren", app.Tap("  Rauchwaren"));
        }

        [Fact]
        public void ShoppingMoveAndCarOpenTheirCategoryFromTheStoredTree()
        {
            var app = new DeviceApp();
            Assert.Contains("(Web) Internetshopping Internetshopping aus Drittstaaten", app.Tap("Internetshopping, Versandhandel"));
            app.Do("menu");
            // The move page lists its subcategory as element 3.
            Assert.Contains("[3]   Aus Drittstaaten", app.Tap("  Übersiedlung"));
            Assert.Contains("(Web) Aus Drittstaaten Übersiedlung aus Drittstaaten", app.Tap("Aus Drittstaaten"));
            app.Do("menu");
            Assert.Contains("(Web) Auto Fahrzeuge aus Drittstaaten", app.Tap("  Auto"));
        }

        [Fact]
        public void InformationOfficeShowsItsContactsAndDialsAndMails()
        {
            var app = new DeviceApp();
            var office = app.Tap("  Zollauskunft");
            Assert.Contains("Zollinfo-Center\n", office);
            Assert.Contains("Zollstraße 1\n[3] 1030 Wien\n+43 50 233 740\n", office);
            // The phone number and the mail address are the first and second elements after the
            // postal line. Dialing drops the spaces from the shown number.
            app.Do("tap " + (app.Number("1030 Wien") + 1));
            Assert.Contains("[phone] +4350233740\n", app.Output);
            app.Do("tap " + (app.Number("1030 Wien") + 2));
            Assert.Contains("[mail] zollinfo@zoll.example\n", app.Output);
        }
    }
}
