/*
 * Drives the calculator screens of the running app through DeviceApp's text commands and checks
 * the printed screens, the console output and, where needed, the view model on top. Each test
 * starts a fresh install, so the overviews and tax years on screen are the ones the app imported
 * itself, and the result rows come from the calculation API's answers. Element numbers are never
 * fixed: Number looks them up by text, and an element with no text of its own is reached as an
 * offset from the numbered line before it.
 */
using System.Collections.Generic;
using System.Linq;
using ALNEVEX.Core.Database;
using ALNEVEX.Core.Database.Entities;
using ALNEVEX.Mvvm;
using ALNEVEX.ViewModels.Calculators;
using XLabs.Ioc;
using Xunit;

namespace ALNEVEX.Tests
{
    /// <summary>
    /// The calculator jobs on the phone, with the calculation API stand-in.
    /// </summary>
    public class CalculatorTests
    {
        /// <summary>
        /// Pushes the in-app calculator the way the app's own code pushes a page.
        /// </summary>
        static DeviceApp OpenInAppCalculator()
        {
            var app = new DeviceApp();
            app.Do("menu");
            // The push is handed to the phone through Phone.Run and uses the navigation of the
            // view model shown once the menu is open. Run returns no screen, so the following
            // "screen" command is what refreshes Screen before the tests read it.
            app.Phone.Run(() => DeviceApp.ShownViewModel<ViewModel>().Navigation.PushAsync<GrossNetCalculatorViewModel>());
            app.Do("screen");
            return app;
        }

        /// <summary>
        /// Finds the result row by its title, which follows the "[n]" marker and three spaces and
        /// is followed by " · ". SingleOrDefault still throws if two lines match, and no match
        /// fails the test with the whole screen in the message.
        /// </summary>
        static string Row(string screen, string title) =>
            screen.Split('\n').SingleOrDefault(l => l.Contains("]   " + title + " · ")) ?? throw new Xunit.Sdk.XunitException($"no row '{title}' on the screen:\n{screen}");

        [Fact]
        public void OverviewShowsItsEntriesWithTheImportedSubtitlesAndTheFooterLink()
        {
            var app = new DeviceApp();
            // The subtitles come from the stored overview rows. The commuter row's stored value
            // must not appear here, while the next test shows it once that row has ShowOverview
            // set.
            var overview = app.Tap("  Rechner & Ratgeber");
            Assert.Contains("]   Brutto-Netto-Rechner · Brutto und Netto für 2026 · Berechnen Sie", overview);
            Assert.Contains("]   Pendlerrechner · Rechtsverbindlicher Rechner", overview);
            Assert.DoesNotContain("Pendlerpauschale berechnen", overview);

            // The footer link is reached as the element numbered right after the commuter entry,
            // and tapping it only prints a [browser] line to Output.
            app.Do("tap " + (app.Number("  Pendlerrechner") + 1));
            Assert.Contains("[browser] https://www.ratgeber.example/services/publikationen/broschueren-ratgeber.html", app.Output);
        }

        [Fact]
        public void OverviewFillsItsEntriesOnTheMainThreadAndShowsASubtitleWhenTheOtherOverviewIsNotStored()
        {
            var app = new DeviceApp();
            // Resolve gives the database of the started app, and Wait blocks up to 20 seconds per
            // call, so the rows are changed before the menu entry is tapped.
            var connection = DeviceApp.Wait(Resolver.Resolve<IBMFDatabase>().GetConnection());
            // DeleteAsync takes the primary key, so the gross-net row goes by its name.
            // UpdateAsync then rewrites the commuter row with ShowOverview true, which is what
            // makes its value show as a subtitle below.
            DeviceApp.Wait(connection.DeleteAsync<OverviewEntity>("bruto-netto-rechner"));
            DeviceApp.Wait(connection.UpdateAsync(new OverviewEntity { OverviewName = "pendlerrechner", OverviewValue = "Pendlerpauschale berechnen", ShowOverview = true }));

            var overview = app.Tap("  Rechner & Ratgeber");
            Assert.Contains("]   Brutto-Netto-Rechner · Berechnen Sie", overview);
            Assert.Contains("]   Pendlerrechner · Pendlerpauschale berechnen · Rechtsverbindlicher Rechner", overview);

            var offMainThread = new List<bool>();
            // The handler is attached after the constructor returns, so it sees only later
            // changes. Each change records Device.IsInvokeRequired, which is true off the main
            // thread.
            app.Phone.Run(() => new CalculatorOverviewViewModel().Items.CollectionChanged += (sender, e) => offMainThread.Add(Xamarin.Forms.Device.IsInvokeRequired));
            // At least one change must have arrived by the time Run returns, and none of them may
            // have come from another thread.
            Assert.NotEmpty(offMainThread);
            Assert.DoesNotContain(true, offMainThread);
        }

        [Fact]
        public void GrossNetAndCommuterPagesOpenTheExternalCalculators()
        {
            var app = new DeviceApp();
            app.Tap("  Rechner & Ratgeber");
            // Both pages only hand their link to the browser, so the test checks the URL printed
            // in Output.
            Assert.StartsWith("== Brutto-Netto-Rechner", app.Tap("  Brutto-Netto-Rechner"));
            app.Tap("im Browser öffnen");
            Assert.Contains("[browser] https://grossnet-calculator.example/Brutto-Netto-Rechner/", app.Output);

            app.Do("back");
            Assert.StartsWith("== Pendlerrechner", app.Tap("  Pendlerrechner"));
            app.Tap("im Browser öffnen");
            Assert.Contains("[browser] https://commuter.finance-portal.example/pendlerrechner/", app.Output);
        }

        [Fact]
        public void InAppCalculatorListsTheImportedYearsAndLocalizedChoicesAndHelp()
        {
            var app = OpenInAppCalculator();
            Assert.StartsWith("== Wo bleibt mein Geld?", app.Screen);
            // The default year is the first of the imported years, which the years import lists as
            // 2026, 2025, 2018.
            Assert.Contains("(Picker) Jahr: 2026", app.Screen);
            Assert.Contains("(Picker) Bundesland: Wien", app.Screen);
            Assert.Contains("(Picker) Fahrten im Monat: 1 bis 3 Tage im Monat", app.Screen);
            Assert.DoesNotContain("Familienbonus berechnen", app.Screen);

            // Index 2 of the year picker is 2018, the imported year without family bonus, so the
            // children field is no longer shown.
            app.Do("pick " + app.Number("Jahr:") + " 2");
            Assert.Contains("(Picker) Jahr: 2018", app.Screen);
            Assert.DoesNotContain("Kinder unter 18", app.Screen);
            // Index 1 of the period picker selects monthly entry, which the result tests also pick
            // before typing an income.
            app.Do("pick " + app.Number("Zeitraum:") + " 1");
            Assert.Contains("(Picker) Zeitraum: monatlich", app.Screen);

            var help = app.Tap("(Button) Hilfe");
            Assert.Contains("(Web) Hilfe zum Brutto-Netto-Rechner Wählen Sie das Jahr", help);
        }

        [Fact]
        public void EmployeeResultIsFilledFromTheAnswerToTheFormsRequest()
        {
            var app = OpenInAppCalculator();
            // Do runs both commands in order and keeps only the screen after the last one.
            app.Do("pick " + app.Number("Zeitraum:") + " 1", "type " + app.Number("Einkommen") + " 3000");
            var result = app.Tap("Dienstnehmer berechnen");
            Assert.StartsWith("== Brutto Netto Rechner", result);
            // The rows balance as shown: 3,000.00 − 540.00 − 492.00 = 1,968.00 a month. The year
            // row is 14 × 3,000.00 = 42,000.00, and 42,000.00 − 7,500.00 − 6,202.80 = 28,297.20.
            Assert.EndsWith("Brutto · € 3,000.00 · Sozialversicherung · € 540.00 · Lohnsteuer · € 492.00 · Netto · € 1,968.00", Row(result, "Monatlicher Bezug"));
            Assert.EndsWith("Brutto · € 42,000.00 · Sozialversicherung · € 7,500.00 · Lohnsteuer · € 6,202.80 · Netto · € 28,297.20", Row(result, "Jahresbezug"));
            // The 13th and 14th payments carry their own lower deductions: 3,000.00 − 510.00 −
            // 149.40 = 2,340.60. The 14th row is matched from its insurance column on.
            Assert.EndsWith("Brutto · € 3,000.00 · Sozialversicherung · € 510.00 · Lohnsteuer · € 149.40 · Netto · € 2,340.60", Row(result, "13. Bezug"));
            Assert.EndsWith("Sozialversicherung · € 510.00 · Lohnsteuer · € 149.40 · Netto · € 2,340.60", Row(result, "14. Bezug"));
        }

        [Fact]
        public void TheChosenCommuterAllowanceLowersTheWageTax()
        {
            var app = OpenInAppCalculator();
            // With 30 km typed and no allowance picked, the monthly wage tax falls from 492.00 to
            // 490.33.
            app.Do("pick " + app.Number("Zeitraum:") + " 1", "type " + app.Number("Einkommen") + " 3000", "type " + app.Number("Entfernung in km") + " 30");
            Assert.Contains("Lohnsteuer · € 490.33 ·", Row(app.Tap("Dienstnehmer berechnen"), "Monatlicher Bezug"));

            // Back returns to the input page with the typed values kept, so only the allowance
            // differs between the two requests.
            app.Do("back");
            // Picking index 1 of the allowance picker lowers the tax by a further 7.50, to 482.83.
            app.Do("pick " + app.Number("Pendlerpauschale:") + " 1");
            Assert.Contains("Lohnsteuer · € 482.83 ·", Row(app.Tap("Dienstnehmer berechnen"), "Monatlicher Bezug"));
        }

        [Fact]
        public void NetIncomeAndEmployerResultFollowTheAnswer()
        {
            var app = OpenInAppCalculator();
            // Index 1 of Berechnung takes the typed 1,968 as net pay. That is the monthly net of a
            // 3,000 gross, and the employer row rebuilds that gross: 630.00 + 111.00 + 12.00 +
            // 90.00 + 45.90 = 888.90, and 3,000.00 + 888.90 = 3,888.90.
            app.Do("pick " + app.Number("Zeitraum:") + " 1", "pick " + app.Number("Berechnung:") + " 1", "type " + app.Number("Einkommen") + " 1968");
            var result = app.Tap("Dienstgeber berechnen");
            Assert.Contains("\nDienstgeber\n", result);
            Assert.EndsWith("Sozialversicherung · € 630.00 · Dienstgeberbeitrag · € 111.00 · Zuschlag zum Dienstgeberbeitrag · € 12.00 · Kommunalsteuer · € 90.00 · Mitarbeitervorsorge · € 45.90 · Summe · € 888.90 · Gesamtkosten Dienstgeber · € 3,888.90", Row(result, "Monatlicher Bezug"));
            // The year row counts 14 payments: 14 × 888.90 = 12,444.60, and 42,000.00 + 12,444.60
            // = 54,444.60.
            Assert.EndsWith("Summe · € 12,444.60 · Gesamtkosten Dienstgeber · € 54,444.60", Row(result, "Jahresbezug"));
            Assert.EndsWith("Summe · € 888.90 · Gesamtkosten Dienstgeber · € 3,888.90", Row(result, "14. Bezug"));
        }

        [Fact]
        public void FamilyBonusResultIsFilledFromTheAnswer()
        {
            var app = OpenInAppCalculator();
            app.Do("pick " + app.Number("Zeitraum:") + " 1", "type " + app.Number("Einkommen") + " 3000");
            // Two children under 18 give savings of 250.00 a month and 12 × 250.00 = 3,000.00 a
            // year.
            app.Do("type " + app.Number("Kinder unter 18") + " 2");
            var result = app.Tap("Familienbonus berechnen");
            Assert.StartsWith("== Brutto Netto Rechner\n[1] Familienbonus +", result);
            Assert.EndsWith("Ersparnis · monatlich · € 250.00 · jährlich · € 3,000.00", Row(result, "Ersparnis"));

            app.Do("back");
            // The element right after the "Kinder ab 18" line is tapped once, and the savings rise
            // to 290.00 a month and 12 × 290.00 = 3,480.00 a year.
            app.Do("tap " + (app.Number("Kinder ab 18") + 1));
            Assert.EndsWith("Ersparnis · monatlich · € 290.00 · jährlich · € 3,480.00", Row(app.Tap("Familienbonus berechnen"), "Ersparnis"));

            app.Do("back");
            app.Tap("Dienstnehmer berechnen");
            // The rows are read from the result view model: with children entered, the first two
            // show family bonus savings and the next two do not.
            var rows = DeviceApp.ShownViewModel<GrossNetCalculatorEmployeeResultViewModel>().Items;
            Assert.Equal(new[] { true, true, false, false }, rows.Take(4).Select(r => r.ShowFamilyBonusSavings));
        }

        [Fact]
        public void AFailingApiShowsTheAlert()
        {
            var app = OpenInAppCalculator();
            app.Do("type " + app.Number("Einkommen") + " 3000");
            // Offline points the default HTTP proxy at an unreachable local port for the tap, so
            // the request fails, the alert is printed and no result page appears.
            DeviceApp.Offline(() => app.Tap("Dienstnehmer berechnen"));
            Assert.Contains("[alert] Fehler: Das Service konnte nicht geladen werden, da es nur online verfügbar ist.", app.Output);
            Assert.DoesNotContain("Monatlicher Bezug", app.Screen);
        }
    }
}
