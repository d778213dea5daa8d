/*
 * Supplies configuration through IETrackerConfiguration as fixed literals: two key strings and an
 * interval of 60.
 */
namespace ALNEVEX.Analytics.ETracker
{
    public class DefaultETrackerConfiguration : IETrackerConfiguration
    {
        public string AccountKey
        {
            get { return "YOUR_ACCOUNT_KEY"; }
        }

        public string ApiKey
        {
            get { return "YOUR_API_KEY"; }
        }

        /// <summary>
        /// Returns the same value on every read; nothing here can override it.
        /// </summary>
        public int TimeInterval
        {
            get { return 60; }
        }
    }
}
