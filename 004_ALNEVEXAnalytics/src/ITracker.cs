/*
 * Contract for reporting a view of a screen, identified by its name.
 */
namespace ALNEVEX.Analytics
{
	public interface ITracker
	{
		void SendView(string screenName);
	}
}
