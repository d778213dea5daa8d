/*
 * Imports duty data once more than a day has passed since LastDutyCheck. On success it saves the
 * time and sends DutyImportedMessage.
 */
using System;
using Xamarin.Forms;
using XLabs.Ioc;
using ALNEVEX.Core.Importers.Duty;

namespace ALNEVEX.Helpers
{
	public class DutyImportManager
	{
        public static readonly string DutyImportedMessage = "alnevex.duty.import.finished";

        public async void Import()
		{
			DateTime lastCheck = Settings.LastDutyCheck;

			// Example: with a last check at 09:00 the day before, imports happen only after 09:00
			// today.
			if (DateTime.Now > lastCheck.AddDays(1))
			{
				var importer = Resolver.Resolve<IDutyImporter>();

				var success = await importer.ImportAsync();

                // Was success & send message if successful
                if (success) {
		 	        Settings.LastDutyCheck = DateTime.Now;
                    MessagingCenter.Send(this, DutyImportedMessage);
                }
			}
        }
    }
}
