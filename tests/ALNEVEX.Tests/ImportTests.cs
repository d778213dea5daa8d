/*
 * Runs each Core importer straight against a fresh SQLite file and reads the results back through
 * the matching queries, without the app or the phone. Every test has three steps. A first import
 * fills the tables. A second import after hand-made edits must restore the imported rows and drop
 * unknown ones. An import with a failing configuration must return false and keep the rows already
 * stored. The production configurations succeed, while the default, development and
 * MissingOverviews ones fail.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using ALNEVEX.Core.Database;
using ALNEVEX.Core.Database.Entities;
using ALNEVEX.Core.Importers.Calculators;
using ALNEVEX.Core.Importers.Duty;
using ALNEVEX.Core.Importers.Offices;
using ALNEVEX.Core.Importers.Overviews;
using ALNEVEX.Core.Queries.Calculators;
using ALNEVEX.Core.Queries.Duty;
using ALNEVEX.Core.Queries.Offices;
using ALNEVEX.Core.Queries.Overviews;
using ALNEVEX.Core.Services.Calculators;
using ALNEVEX.Core.Services.Common;
using ALNEVEX.Core.Services.Duty;
using ALNEVEX.Core.Services.Offices;
using ALNEVEX.Core.Services.Overviews;
using SQLite;
using Xunit;

namespace ALNEVEX.Tests
{
    /// <summary>
    /// The five imports through the Core's importers and queries, against stubs/Servers.
    /// </summary>
    public class ImportTests
    {
        /// <summary>
        /// Each instance gets its own new database file in the temp folder, named by a fresh GUID.
        /// xUnit builds a new class instance per test, so no test sees another's rows.
        /// </summary>
        class FileConnection : IBMFDatabaseConnectionProvider
        {
            public SQLiteAsyncConnection Connection { get; } = new SQLiteAsyncConnection(Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".sqlite"));
        }

        /// <summary>
        /// The last overview test uses this configuration to make the overview import fail.
        /// </summary>
        class MissingOverviews : IOverviewsConfiguration
        {
            public string BaseAddress => "http://content-dev.example/";
            public string Route => "fileadmin/Content/json/overview.json";
        }

        /// <summary>
        /// Every importer and query in a test shares this one database.
        /// </summary>
        readonly IBMFDatabase db = new ALNEVEXDatabase(new FileConnection());

        [Fact]
        public async Task OfficesAreStoredUpdatedAndKeptOnFailure()
        {
            Assert.True(await new OfficesImporter(db, new ProductionOfficesServiceConfiguration()).ImportAsync());
            var queries = new OfficesQueries(db);
            Assert.Equal(new[] { "Finanzamt Wien 1/23", "Finanzamt Wien 8/16/17" }, (await queries.GetOfficesForState("W")).Select(o => o.LongName));
            // An empty state returns all five offices, and a null state, used below, does the
            // same.
            Assert.Equal(5, (await queries.GetOfficesForState("")).Count());
            var office = (await queries.GetOfficesForState("K")).Single();
            Assert.Equal(46.6228, office.Latitude);
            Assert.Equal("Mo-Do 7:30-15:30, Fr 7:30-12:00", office.OpeningHours);

            var connection = await db.GetConnection();
            office.LongName = "changed";
            await connection.UpdateAsync(office);
            // Both the edited row and this unknown id must be undone by the next successful
            // import. Afterwards K again holds only the imported office, under its imported name.
            await connection.InsertAsync(new OfficeEntity { Id = "99", LongName = "gone", State = "K" });
            Assert.True(await new OfficesImporter(db, new ProductionOfficesServiceConfiguration()).ImportAsync());
            Assert.Equal("Finanzamt Klagenfurt", (await queries.GetOfficesForState("K")).Single().LongName);

            await connection.InsertAsync(new OfficeEntity { Id = "99", LongName = "kept", State = "K" });
            // The failing import returns false and removes nothing, so the re-inserted row stays:
            // 5 imported + 1 = 6.
            Assert.False(await new OfficesImporter(db, new DefaultOfficesServiceConfiguration()).ImportAsync());
            Assert.Equal(6, (await queries.GetOfficesForState(null)).Count());
        }

        [Fact]
        public async Task CountriesAreStoredUpdatedAndKeptOnFailure()
        {
            Assert.True(await new CountriesImporter(db, new ProductionCountryServiceConfiguration()).ImportAsync());
            var queries = new CountriesQueries(db);
            var countries = (await queries.GetCountries()).ToList();
            Assert.Equal(new[] { "Andorra", "Deutschland", "Italien", "Schweiz", "Türkei" }, countries.Select(c => c.Name));
            var swiss = countries.Single(c => c.Code == "CH");
            Assert.Equal("N", swiss.Eu);
            // The HTML columns are stored as CountryHTMLType values: S2 for medication and the
            // non-EU variant for meat.
            Assert.Equal(Core.Services.Duty.Models.CountryHTMLType.S2, swiss.Medication);
            Assert.Equal(Core.Services.Duty.Models.CountryHTMLType.NonEu, swiss.Meat);

            var connection = await db.GetConnection();
            swiss.Name = "changed";
            await connection.UpdateAsync(swiss);
            // The edited name and the unknown country XX are both gone after the second import.
            await connection.InsertAsync(new CountryEntity { Code = "XX", Name = "Nirgendwo" });
            Assert.True(await new CountriesImporter(db, new ProductionCountryServiceConfiguration()).ImportAsync());
            Assert.Equal(new[] { "Andorra", "Deutschland", "Italien", "Schweiz", "Türkei" }, (await queries.GetCountries()).Select(c => c.Name));

            await connection.InsertAsync(new CountryEntity { Code = "XX", Name = "Nirgendwo" });
            Assert.False(await new CountriesImporter(db, new DefaultCountryServiceConfiguration()).ImportAsync());
            // 5 imported + XX = 6 after the failing import.
            Assert.Equal(6, (await queries.GetCountries()).Count());
        }

        [Fact]
        public async Task DutyTreeAndInformationOfficeAreStoredAndKeptOnFailure()
        {
            Assert.True(await new DutyImporter(db, new ProductionDutyInformationServiceConfiguration()).ImportAsync());
            var queries = new DutyInformationQueries(db);
            var limits = await queries.GetDutyCategory(queries.LimitsCategoryKey);
            Assert.Equal("Freigrenzen", limits.CategoryName);
            // Subcategories are compared after sorting by Order, and the tree reaches a second
            // level under Heimtiere.
            Assert.Equal(new[] { "Rauchwaren", "Alkohol", "Arzneimittel", "Heimtiere", "Fleisch", "Reisefreigrenze" }, limits.SubCategories.OrderBy(c => c.Order).Select(c => c.CategoryName));
            var pets = limits.SubCategories.Single(c => c.CategoryKey == "tiere");
            Assert.Equal(new[] { "hunde_hauskatzen", "voegel" }, pets.SubCategories.OrderBy(c => c.Order).Select(c => c.CategoryKey));
            // Assert.Same shows the query links each child to the very parent object above it.
            Assert.Same(limits, pets.Parent);
            // Each rule variant has its own column, HtmlS4 here and HtmlNonEu below.
            Assert.Equal("<p>Fleisch: Regel S4</p>", limits.SubCategories.Single(c => c.CategoryKey == "fleisch").HtmlS4);
            var shopping = await queries.GetDutyCategory(queries.ShoppingCategoryKey);
            Assert.Empty(shopping.SubCategories);
            Assert.Equal("<p>Internetshopping aus Drittstaaten</p>", shopping.HtmlNonEu);
            Assert.Equal("zollinfo@zoll.example", (await queries.GetInformationOffice()).Email);

            var connection = await db.GetConnection();
            // The next import removes this stale row, leaving 14 category rows and one office row.
            await connection.InsertAsync(new DutyLimitsEntity { Id = "9", CategoryKey = "old" });
            Assert.True(await new DutyImporter(db, new ProductionDutyInformationServiceConfiguration()).ImportAsync());
            Assert.Null(await queries.GetDutyCategory("old"));
            Assert.Equal(14, await connection.Table<DutyLimitsEntity>().CountAsync());
            Assert.Equal(1, await connection.Table<DutyInformationOfficeEntity>().CountAsync());

            // The failing import keeps all 14 rows and the stored office.
            Assert.False(await new DutyImporter(db, new DefaultDutyInformationServiceConfiguration()).ImportAsync());
            Assert.Equal(14, await connection.Table<DutyLimitsEntity>().CountAsync());
            Assert.Equal("Zollinfo-Center", (await queries.GetInformationOffice()).Name);
        }

        [Fact]
        public async Task CalculatorYearsAreStoredInOrderUpdatedAndKeptOnFailure()
        {
            Assert.True(await new GrossNetYearsImporter(db, new ProductionGrossNetYearsServiceConfiguration()).ImportAsync());
            var queries = new GrossNetYearsQueries(db);
            // The years come back as 2026, 2025, 2018, and only the last has no family bonus.
            Assert.Equal(new[] { "2026", "2025", "2018" }, (await queries.GetGrossNetYears()).Select(y => y.Name));
            Assert.False((await queries.GetGrossNetYears()).Last().HasFamilyBonus);

            var connection = await db.GetConnection();
            var year = (await queries.GetGrossNetYears()).First();
            // Both the changed Order of 7 and the extra 2010 row with Order 1 are undone by the
            // next import.
            year.Order = 7;
            await connection.UpdateAsync(year);
            await connection.InsertAsync(new GrossNetYearEntity { ServiceId = "2010", Name = "2010", Order = 1 });
            Assert.True(await new GrossNetYearsImporter(db, new ProductionGrossNetYearsServiceConfiguration()).ImportAsync());
            Assert.Equal(new[] { "2026", "2025", "2018" }, (await queries.GetGrossNetYears()).Select(y => y.Name));

            // After the failing import, 2010 stays and is listed after the three imported years.
            await connection.InsertAsync(new GrossNetYearEntity { ServiceId = "2010", Name = "2010", Order = 9 });
            Assert.False(await new GrossNetYearsImporter(db, new DevelopmentGrossNetYearsServiceConfiguration()).ImportAsync());
            Assert.Equal(new[] { "2026", "2025", "2018", "2010" }, (await queries.GetGrossNetYears()).Select(y => y.Name));
        }

        [Fact]
        public async Task OverviewsAreStoredUpdatedAndKeptOnFailure()
        {
            Assert.True(await new OverviewsImporter(db, new ProductionOverviewConfiguration()).ImportAsync());
            var queries = new OverviewsQueries(db);
            Assert.Equal(new[] { "bruto-netto-rechner", "pendlerrechner" }, (await queries.GetOverviews()).Select(o => o.OverviewName));
            Assert.Equal("Pendlerpauschale berechnen", (await queries.GetOverviews()).Last().OverviewValue);

            var connection = await db.GetConnection();
            // UpdateAsync matches the row by OverviewName, so this rewrites the commuter value;
            // InsertAsync then adds an unknown row.
            await connection.UpdateAsync(new OverviewEntity { OverviewName = "pendlerrechner", OverviewValue = "alt" });
            await connection.InsertAsync(new OverviewEntity { OverviewName = "alt" });
            Assert.True(await new OverviewsImporter(db, new ProductionOverviewConfiguration()).ImportAsync());
            // The import restores both values and drops the unknown row.
            Assert.Equal(new[] { "Brutto und Netto für 2026", "Pendlerpauschale berechnen" }, (await queries.GetOverviews()).Select(o => o.OverviewValue));

            await connection.InsertAsync(new OverviewEntity { OverviewName = "alt" });
            Assert.False(await new OverviewsImporter(db, new MissingOverviews()).ImportAsync());
            // 2 imported + the unknown row = 3 after the failing import.
            Assert.Equal(3, (await queries.GetOverviews()).Count());
        }
    }
}
