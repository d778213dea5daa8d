/*
 * Declares asynchronous fetches of social and press news collections, each with an optional route.
 */
using System.Threading.Tasks;
using ALNEVEX.Core.Services.News.Models;

namespace ALNEVEX.Core.Services.News
{
	public interface INewsService
	{
		Task<NewsCollection> GetSocialNews( string route = null);
		Task<NewsCollection> GetPressNews( string route = null);
	}
}
