/*
 * Refreshes GrossNetYear data through the generic DataImporter once more than a day has passed
 * since LastGrossNetYearsCheck. On success it saves the time and sends
 * GrossNetYearsImportedMessage.
 */
using System;
using Xamarin.Forms;
using XLabs.Ioc;
using ALNEVEX.Core.Services.Calculators.Models;
using ALNEVEX.Core.Importers.Common;

namespace ALNEVEX.Helpers
{
    public class GrossNetYearsImportManager
    {
        public static readonly string GrossNetYearsImportedMessage = "alnevex.grossnetyears.import.finished";
        
        public async void Import()
        {
			DateTime lastCheck = Settings.LastGrossNetYearsCheck;

            if (DateTime.Now > lastCheck.AddDays(1))
            {
				var importer = Resolver.Resolve<DataImporter<GrossNetYear>>();

				var success = await importer.ImportAsync();

                // Was success & send message if successful
                if (success) {
                    Settings.LastGrossNetYearsCheck = DateTime.Now;
                    // The sender is this instance, so MessagingCenter subscribers must use
                    // GrossNetYearsImportManager as the sender type.
                    MessagingCenter.Send(this, GrossNetYearsImportedMessage);
                }
            }
        }

    }
}
