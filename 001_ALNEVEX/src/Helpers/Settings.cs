/*
 * Wraps the settings plugin's key-value store as typed static properties: a start-up menu flag,
 * one timestamp per import kind, and the database version. Each getter returns the stored value,
 * or its default when the key is absent. The DateTime defaults are MinValue, so an import that has
 * never run counts as overdue. Setting CurrentDatabaseVersion also clears the country, duty, tax
 * and office check dates, so the next daily check of each sees it as overdue.
 */
using System;
using Xamarin.Forms;
using ISettings = Plugin.Settings.Abstractions.ISettings;
using SettingsImpl = Plugin.Settings.CrossSettings;

namespace ALNEVEX.Helpers
{
    public static class Settings
    {
        /// <summary>
        /// Resolved on each access from the plugin's Current instance; this class holds no values
        /// of its own.
        /// </summary>
        private static ISettings AppSettings
        {
            get
            {
                return SettingsImpl.Current;
            }
        }

        #region Key
        /// <summary>
        /// These strings are the persisted names. Changing one orphans the stored value, and the
        /// property falls back to its default.
        /// </summary>
        private const string OpenMenuOnStartKey = "alnevex.menu.openmenuonstart";

        private const string LastCountryCheckKey = "alnevex.import.lastcountrycheck";
        private const string LastDutyCheckKey = "alnevex.import.lastdutycheck";
        private const string LastTaxCheckKey = "alnevex.import.lasttaxcheck";
        private const string LastOfficeCheckKey = "alnevex.import.lastofficecheck";
        private const string LastGrossNetYearsCheckKey = "alnevex.import.lastgrossnetyearscheck";
        private const string LastOverviewsCheckKey = "alnevex.import.lastoverviewscheck";

        private const string CurrentDatabaseVersionKey = "alnevex.database.currentversion";

        #endregion

        #region Default
        /// <summary>
        /// Defaults apply only while a key has never been written.
        /// </summary>
        public static readonly bool OpenMenuOnStartDefault = true;

        public static readonly DateTime LastCountryCheckDefault = DateTime.MinValue;
        public static readonly DateTime LastDutyCheckDefault = DateTime.MinValue;
        public static readonly DateTime LastTaxCheckDefault = DateTime.MinValue;
        public static readonly DateTime LastOfficeCheckDefault = DateTime.MinValue;
        public static readonly DateTime LastGrossNetYearsCheckDefault = DateTime.MinValue;
        public static readonly DateTime LastOverviewsCheckDefault = DateTime.MinValue;

        public static readonly int CurrentDatabaseVersionDefault = 0; // Default for first APP Start : 0

        public static readonly int PackageDatabaseVersion = 4;// Current Packaged DB Version here! (should start with 1)

        #endregion

        /// <summary>
        /// RootPage reads this at start-up and then writes false, so once RootPage has been
        /// constructed the stored value is false.
        /// </summary>
        public static bool OpenMenuOnStart
        {
            get { return AppSettings.GetValueOrDefault<bool>(OpenMenuOnStartKey, OpenMenuOnStartDefault); }
            set { AppSettings.AddOrUpdateValue<bool>(OpenMenuOnStartKey, value); }
        }

        public static DateTime LastCountryCheck
        {
            get { return AppSettings.GetValueOrDefault<DateTime>(LastCountryCheckKey, LastCountryCheckDefault); }
            set { AppSettings.AddOrUpdateValue<DateTime>(LastCountryCheckKey, value); }
        }

        public static DateTime LastDutyCheck
        {
            get { return AppSettings.GetValueOrDefault<DateTime>(LastDutyCheckKey, LastDutyCheckDefault); }
            set { AppSettings.AddOrUpdateValue<DateTime>(LastDutyCheckKey, value); }
        }

        public static DateTime LastTaxCheck
        {
            get { return AppSettings.GetValueOrDefault<DateTime>(LastTaxCheckKey, LastTaxCheckDefault); }
            set { AppSettings.AddOrUpdateValue<DateTime>(LastTaxCheckKey, value); }
        }

        public static DateTime LastOfficeCheck
        {
            get { return AppSettings.GetValueOrDefault<DateTime>(LastOfficeCheckKey, LastOfficeCheckDefault); }
            set { AppSettings.AddOrUpdateValue<DateTime>(LastOfficeCheckKey, value); }
        }

        public static DateTime LastGrossNetYearsCheck
        {
            get { return AppSettings.GetValueOrDefault<DateTime>(LastGrossNetYearsCheckKey, LastGrossNetYearsCheckDefault); }
            set { AppSettings.AddOrUpdateValue<DateTime>(LastGrossNetYearsCheckKey, value); }
        }

        public static DateTime LastOverviewsCheck
        {
            get { return AppSettings.GetValueOrDefault<DateTime>(LastOverviewsCheckKey, LastOverviewsCheckDefault); }
            set { AppSettings.AddOrUpdateValue<DateTime>(LastOverviewsCheckKey, value); }
        }

        public static int CurrentDatabaseVersion
        {
            get { return AppSettings.GetValueOrDefault<int>(CurrentDatabaseVersionKey, CurrentDatabaseVersionDefault); }
            // Writes the version first and then resets the check dates, so writing the same
            // version again still clears them.
            set
            {
                AppSettings.AddOrUpdateValue<int>(CurrentDatabaseVersionKey, value);
                ResetCheckDates();
            }
        }

        /// <summary>
        /// Example: with LastDutyCheck one hour ago, a version change sets it to MinValue. The next
        /// DutyImportManager.Import call then imports at once, since any current time is later than
        /// MinValue plus one day.
        /// </summary>
        private static void ResetCheckDates()
        {
            LastCountryCheck = LastCountryCheckDefault;
            LastDutyCheck = LastDutyCheckDefault;
            LastTaxCheck = LastTaxCheckDefault;
            LastOfficeCheck = LastOfficeCheckDefault;
        }
    }
}
