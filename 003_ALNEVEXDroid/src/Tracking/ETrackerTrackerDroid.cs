/*
 * Sends screen views to the eTracker service through the SDK's tracker instance. When constructed,
 * the tracker is started with the configured keys and interval and given granted user consent.
 */
using ALNEVEX;
using ALNEVEX.Analytics;
using ALNEVEX.Analytics.ETracker;
using Com.Etracker.Tracking;

namespace ALNEVEX.Droid.Tracking
{
    public class ETrackerTrackerDroid 
        : IETrackerTracker
    {
        private readonly Tracker _tracker;

        public ETrackerTrackerDroid(AlnevexApplication app, IETrackerConfiguration config)
        {
            _tracker = Tracker.GetInstance(app);
            _tracker.StartTracker(config.AccountKey, config.ApiKey, config.TimeInterval);
            _tracker.UserConsent = UserConsent.Granted;
        }

        public void SendView(string screenName)
        {
            _tracker.TrackScreenView(screenName);
        }
    }
}
