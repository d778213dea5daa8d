/*
 * Base address plus numeric ids that tell social and press news apart.
 */
namespace ALNEVEX.Core.Services.News
{
	public interface INewsServiceConfiguration
	{
		string BaseAddress { get; }
		int SocialId { get; }
		int PressId { get; }
	}
}
