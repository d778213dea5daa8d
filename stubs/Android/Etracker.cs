// Stand-in for the eTracker Android SDK: each tracked screen prints "[track] SCREEN".
using System;
using Android.Content;

namespace Com.Etracker.Tracking
{
    public enum UserConsent
    {
        Pending,
        Granted,
        Denied
    }

    public class Tracker : Java.Lang.Object
    {
        private static Tracker _instance;
        private bool _started;

        public static Tracker GetInstance(Context context) => _instance ?? (_instance = new Tracker());

        public UserConsent UserConsent { get; set; }

        public void StartTracker(string accountKey, string apiKey, int timeInterval) => _started = true;

        /// <summary>
        /// Sent only while the tracker runs and the user has consented.
        /// </summary>
        public void TrackScreenView(string screenName)
        {
            if (_started && UserConsent == UserConsent.Granted)
            {
                Console.WriteLine("[track] " + screenName);
            }
        }
    }
}
