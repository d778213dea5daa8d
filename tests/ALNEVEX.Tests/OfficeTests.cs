/*
 * Checks the tax office pages against the offices the start-up import stores: the state overview,
 * the list for one state, the grouped list for all states, and the detail page with its contact,
 * phone and map entries. The shared `OpenOffices` helper starts a fresh app and opens the office
 * search, and each test then taps through from there. One test starts offline, leaves the app and
 * returns, so that the import left undone at start-up runs when the app comes back and the list
 * fills in.
 */
using System.Linq;
using Xunit;

namespace ALNEVEX.Tests
{
    /// <summary>
    /// The tax office jobs on the phone, on the offices the import stored.
    /// </summary>
    public class OfficeTests
    {
        /// <summary>
        /// Starts a new app with the office search page already open.
        /// </summary>
        static DeviceApp OpenOffices()
        {
            var app = new DeviceApp();
            app.Tap("  Finanzamtsuche");
            return app;
        }

        [Fact]
        public void OverviewListsTheStatesWithAllStatesAndItsTexts()
        {
            var screen = OpenOffices().Screen;
            Assert.Contains("Wählen Sie ein Bundesland, um die Finanzämter dort zu finden.", screen);
            Assert.Contains("Stand der Daten: ", screen);
            Assert.Contains("-- Finanzamtsuche", screen);
            // State rows are taken from lines that start with "[" and contain three spaces after
            // the closing bracket. The state name is the text after that marker.
            var states = screen.Split('\n').Where(l => l.StartsWith("[") && l.Contains("]   ")).Select(l => l.Substring(l.IndexOf("]   ") + 4)).ToList();
            // The nine states come in alphabetical order, with the all-states entry last.
            Assert.Equal(new[] { "Burgenland", "Kärnten", "Niederösterreich", "Oberösterreich", "Salzburg", "Steiermark", "Tirol", "Vorarlberg", "Wien", "Alle Bundesländer" }, states);
        }

        [Fact]
        public void AStateListsItsOfficesAndAllStatesGroupsEveryOfficeByState()
        {
            var app = OpenOffices();
            var wien = app.Tap("  Wien");
            Assert.StartsWith("== Finanzamtsliste", wien);
            Assert.Contains("-- Wien\n", wien);
            Assert.Contains("Finanzamt Wien 1/23 · 1030 Wien, Marxergasse 4", wien);
            Assert.Contains("Finanzamt Wien 8/16/17 · 1160 Wien, Josef-Holaubek-Platz 1", wien);
            Assert.DoesNotContain("Linz", wien);

            app.Do("back");
            var all = app.Tap("Alle Bundesländer");
            var groups = all.Split('\n').Where(l => l.StartsWith("-- ")).ToList();
            // Only states that have stored offices get a group heading, so four headings appear
            // for the five offices.
            Assert.Equal(new[] { "-- Kärnten", "-- Oberösterreich", "-- Steiermark", "-- Wien" }, groups);
            Assert.Equal(5, all.Split('\n').Count(l => l.Contains("Finanzamt ")));
        }

        [Fact]
        public void ReturningToTheAppImportsWhatFailedAtTheStartAndRefreshesTheList()
        {
            DeviceApp app = null;
            DeviceApp.Offline(() =>
            {
                app = OpenOffices();
                // While offline, the import finds nothing at start-up, so the all-states list
                // shows no office.
                Assert.DoesNotContain("Finanzamt ", app.Tap("Alle Bundesländer"));
                app.Do("home");
            });
            // Once back online, returning to the app runs the import and refreshes the open list,
            // which then shows all five offices.
            Assert.Equal(5, app.Do("return").Split('\n').Count(l => l.Contains("Finanzamt ")));
        }

        [Fact]
        public void DetailsShowTheOfficeAndContactOpensTheBrowser()
        {
            var app = OpenOffices();
            app.Tap("  Kärnten");
            var details = app.Tap("Finanzamt Klagenfurt");
            Assert.StartsWith("== Finanzamtdetail\nFinanzamt Klagenfurt\n", details);
            Assert.Contains("Siebenhügelstraße 1\n", details);
            Assert.Contains("9020 Klagenfurt\n", details);
            Assert.Contains("Mo-Do 7:30-15:30\nFr 7:30-12:00\n", details);
            Assert.Contains("+43 (050) 2335500\n", details);

            app.Tap("(Button) Kontakt");
            Assert.Contains("[open] http://www.taxoffice.example/kundenservice", app.Output);
        }

        [Fact]
        public void ThePhoneEntryDialsTheCleanedNumber()
        {
            var app = OpenOffices();
            app.Tap("  Wien");
            app.Tap("Finanzamt Wien 1/23");
            // The phone entry is the row numbered directly after the contact button.
            app.Do("tap " + (app.Number("(Button) Kontakt") + 1));
            // The dialled number holds only a leading "+" and digits, with no spaces or brackets.
            Assert.Contains("[phone] +43015113300\n", app.Output);
        }

        [Fact]
        public void TheMapShowsTheOfficesPinAndOpensTheMapsApp()
        {
            var app = OpenOffices();
            app.Tap("  Steiermark");
            app.Tap("Finanzamt Graz-Stadt");
            // The map entry is the row numbered directly before the contact button.
            var map = app.Do("tap " + (app.Number("(Button) Kontakt") - 1));
            Assert.StartsWith("== Kartenansicht", map);
            Assert.Contains("(Pin) Finanzamt Graz-Stadt, Conrad-von-Hötzendorf-Straße 14-18, 8018 Graz", map);

            app.Tap("In Maps App öffnen");
            // The maps app gets a geo URI with the office's latitude and longitude and its name in
            // brackets.
            Assert.Contains("[open] geo:0,0?q=47.0604,15.4422(Finanzamt Graz-Stadt)", app.Output);
        }
    }
}
