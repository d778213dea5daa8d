/*
 * Checks what happens when the app starts: the menu shows on the first start and the home page on
 * later ones, the start is tracked, and the screen is locked to portrait. It also checks that the
 * five imports fill the database, read back through the query services got from `Resolver`, and
 * that the database shipped with the app is installed once and replaced when the stored version is
 * lower than the shipped one.
 */
using System.IO;
using System.Linq;
using ALNEVEX.Core.Queries.Calculators;
using ALNEVEX.Core.Queries.Duty;
using ALNEVEX.Core.Queries.Offices;
using ALNEVEX.Core.Queries.Overviews;
using ALNEVEX.Droid.Database;
using ALNEVEX.Helpers;
using XLabs.Ioc;
using Xunit;

namespace ALNEVEX.Tests
{
    /// <summary>
    /// The app's start on the phone: home page and menu, the five imports, tracking, the packaged
    /// database.
    /// </summary>
    public class StartTests
    {
        [Fact]
        public void FirstStartShowsTheMenuOverTheHomePageAndTracksIt()
        {
            var app = new DeviceApp();
            Assert.StartsWith("== Menü", app.Screen);
            Assert.Contains("Impressum", app.Screen);
            Assert.Contains("[track] Übersicht", app.Output);
            // The main activity must request portrait orientation.
            Assert.Equal(Android.Content.PM.ScreenOrientation.Portrait, ((Android.App.Activity)Xamarin.Forms.Forms.Context).RequestedOrientation);

            var home = app.Do("menu");
            Assert.StartsWith("== Übersicht", home);
            // The four buttons are the home page tiles.
            Assert.Equal(4, home.Split('\n').Count(l => l.Contains("(Button)")));

            // A second start on the same home folder opens on the home page, not on the menu.
            Assert.StartsWith("== Übersicht", new DeviceApp(app.Home).Screen);
        }

        [Fact]
        public void TheFiveImportsFillTheDatabaseThroughTheAppsModules()
        {
            new DeviceApp();
            Assert.Equal(5, DeviceApp.Wait(Resolver.Resolve<IOfficesQueries>().GetOfficesForState("")).Count());
            Assert.Equal(5, DeviceApp.Wait(Resolver.Resolve<ICountriesQueries>().GetCountries()).Count());
            var queries = Resolver.Resolve<IDutyInformationQueries>();
            // The limits category is expected to hold six subcategories after the import.
            Assert.Equal(6, DeviceApp.Wait(queries.GetDutyCategory(queries.LimitsCategoryKey)).SubCategories.Count);
            Assert.Equal("Zollinfo-Center", DeviceApp.Wait(queries.GetInformationOffice()).Name);
            Assert.Equal(3, DeviceApp.Wait(Resolver.Resolve<IGrossNetYearsQueries>().GetGrossNetYears()).Count());
            Assert.Equal(2, DeviceApp.Wait(Resolver.Resolve<IOverviewsQueries>().GetOverviews()).Count());
        }

        [Fact]
        public void PackagedDatabaseIsInstalledOnceAndReplacedWhenItsVersionIsOld()
        {
            var app = new DeviceApp();
            var path = ALNEVEXDatabasePathProvider.GetALNEVEXDatabasePath();
            Assert.StartsWith(app.Home, path);
            Assert.True(File.Exists(path));
            Assert.Equal(Settings.PackageDatabaseVersion, Settings.CurrentDatabaseVersion);

            // A marker file next to the database shows whether a later start replaced the database
            // folder contents.
            File.WriteAllText(path + "-marker", "");
            new DeviceApp(app.Home);
            // With the stored version equal to the shipped one, a restart leaves the marker in
            // place.
            Assert.True(File.Exists(path + "-marker"));

            // Setting the stored version one below the shipped one makes the next start install
            // the shipped database again. That removes the marker and brings the version back up
            // to date.
            Settings.CurrentDatabaseVersion = Settings.PackageDatabaseVersion - 1;
            new DeviceApp(app.Home);
            Assert.False(File.Exists(path + "-marker"));
            Assert.Equal(Settings.PackageDatabaseVersion, Settings.CurrentDatabaseVersion);
            // The newly installed database still returns all five offices.
            Assert.Equal(5, DeviceApp.Wait(Resolver.Resolve<IOfficesQueries>().GetOfficesForState("")).Count());
        }
    }
}
