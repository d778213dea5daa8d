using System;
using Plugin.Messaging;
using System.Text.RegularExpressions;

namespace ALNEVEX.Helpers
{
    /// <summary>
    /// Starts a phone call through the messaging plugin when the device can dial.
    /// </summary>
    public static class PhoneHelper
    {
        /// <summary>
        /// Dial the givene phone number.
        /// </summary>
        /// <param name="phoneNumber">Phone number which should be dialed.</param>
        public static void DialNumber(string phoneNumber)
        {
			//clean the incoming number, just to be sure
			string cleanedPhoneNumber = Regex.Replace (phoneNumber, @"\s+|\(|\)", "");

            var phoneCallTask = CrossMessaging.Current.PhoneDialer;
            // On devices without telephony nothing happens and the user gets no message.
            if (phoneCallTask.CanMakePhoneCall)
            {
                phoneCallTask.MakePhoneCall(cleanedPhoneNumber);
            }
        }
	}
}
