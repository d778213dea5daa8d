/*
 * Adapts an IETrackerTracker to ITracker by passing each screen name to it unchanged.
 */
namespace ALNEVEX.Analytics.ETracker
{
    public class ETrackerTracker : ITracker
    {
        private readonly IETrackerTracker _etrackerTracker;

        public ETrackerTracker(IETrackerTracker etrackerTracker)
        {
            // Stored without a null check, so a null dependency fails only at the first SendView.
            _etrackerTracker = etrackerTracker;
        }

        public void SendView(string screenName)
        {
            _etrackerTracker.SendView(screenName);
        }
    }
}
