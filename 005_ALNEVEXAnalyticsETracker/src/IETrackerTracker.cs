/*
 * Declares the single view-reporting call that ETrackerTracker forwards its screen names to.
 */
namespace ALNEVEX.Analytics.ETracker
{
    public interface IETrackerTracker
    {
        void SendView(string screenName);
    }
}
