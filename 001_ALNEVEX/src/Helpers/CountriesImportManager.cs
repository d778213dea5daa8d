/*
 * Imports countries once more than a day has passed since the stored check time. On success it
 * saves the new time and broadcasts CountriesImportedMessage.
 */
using System;
using Xamarin.Forms;
using XLabs.Ioc;
using ALNEVEX.Core.Importers.Duty;

namespace ALNEVEX.Helpers
{
	public class CountriesImportManager
    {
        public static readonly string CountriesImportedMessage = "alnevex.countries.import.finished";
        
        public async void Import()
        {
			DateTime lastCheck = Settings.LastCountryCheck;

			if (DateTime.Now > lastCheck.AddDays (1)) {
					ICountriesImporter importer = Resolver.Resolve<ICountriesImporter> ();

					var success = await importer.ImportAsync ();
					
					// A failed import keeps the old time, so the next call retries.
					if (success) {
						Settings.LastCountryCheck = DateTime.Now;
						MessagingCenter.Send (this, CountriesImportedMessage);
					} 
				}
        }
    }
}
