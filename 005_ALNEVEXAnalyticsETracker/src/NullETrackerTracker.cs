/*
 * Implements IETrackerTracker with a SendView that accepts any screen name, including null, and
 * does nothing.
 */
namespace ALNEVEX.Analytics.ETracker
{
    public class NullETrackerTracker : IETrackerTracker
    {
        public void SendView(string screenName)
        { }
    }
}
