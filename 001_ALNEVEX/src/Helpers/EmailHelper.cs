using Xamarin.Forms;
using Plugin.Messaging;

namespace ALNEVEX.Helpers
{
    /// <summary>
    /// Opens the platform mail composer addressed to one recipient.
    /// </summary>
    public static class EmailHelper
    {
        /// <summary>
        /// Method should call ios or android emailcomposer.
        /// </summary>
        /// <param name="mailTo">Mail adress which should get the mail.</param>
        public static void ShowComposer(string mailTo)
        {
            IEmailTask emailTask = CrossMessaging.Current.EmailMessenger;

            if (emailTask.CanSendEmail)
            {
                // Subject and body are left empty for the user to fill in; nothing happens if the
                // device cannot send mail.
                emailTask.SendEmail(mailTo, "", "");
            }
        }
    }
}
