/*
 * Declares the read-only account key, API key and interval that implementers must supply.
 */
namespace ALNEVEX.Analytics.ETracker
{
    public interface IETrackerConfiguration
    {
        string AccountKey { get; }

        string ApiKey { get; }

        int TimeInterval { get; }
    }
}
