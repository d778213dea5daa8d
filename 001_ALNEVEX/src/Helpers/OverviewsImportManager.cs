/*
 * Refreshes Overview records through the generic DataImporter once more than a day has passed
 * since LastOverviewsCheck. On success it saves the time and sends OverviewsImportedMessage.
 */
using System;
using Xamarin.Forms;
using XLabs.Ioc;
using ALNEVEX.Core.Services.Overviews.Models;
using ALNEVEX.Core.Importers.Common;

namespace ALNEVEX.Helpers
{
    public class OverviewsImportManager
    {
        public static readonly string OverviewsImportedMessage = "alnevex.overviews.import.finished";
        
        public async void Import()
        {
			DateTime lastCheck = Settings.LastOverviewsCheck;

            // With the default MinValue, the first call always imports.
            if (DateTime.Now > lastCheck.AddDays(1))
            {
				var importer = Resolver.Resolve<DataImporter<Overview>>();

				var success = await importer.ImportAsync();

                // Was success & send message if successful
                if (success) {
                    Settings.LastOverviewsCheck = DateTime.Now;
                    MessagingCenter.Send(this, OverviewsImportedMessage);
                }
            }
        }
    }
}
