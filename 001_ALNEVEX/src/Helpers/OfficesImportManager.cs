/*
 * Imports office data once more than a day has passed since LastOfficeCheck. On success it saves
 * the time and sends OfficesImportedMessage.
 */
using ALNEVEX.Core.Importers.Offices;
using System;
using XLabs.Ioc;
using Xamarin.Forms;

namespace ALNEVEX.Helpers
{
	public class OfficesImportManager
	{
        public static readonly string OfficesImportedMessage = "alnevex.offices.import.finished";

        public async void Import()
        {
			DateTime lastCheck = Settings.LastOfficeCheck;

            if (DateTime.Now > lastCheck.AddDays(1))
            {
                var importer = Resolver.Resolve<IOfficesImporter>();

                var success = await importer.ImportAsync();

				// Was success & send message if successful
				if (success) {
					// Saving only after success means a failed import is retried on the next call.
					Settings.LastOfficeCheck = DateTime.Now;
					MessagingCenter.Send(this, OfficesImportedMessage);
				}
            }
        }

	}
}
