/*
 * Page helpers for analytics and navigation: tracking a view through the resolved tracker, and
 * setting or clearing the back button title.
 */
using Xamarin.Forms;

using ALNEVEX.Analytics;

using XLabs.Ioc;
using ALNEVEX.ViewModels.Calculators;
using ALNEVEX.Mvvm;
using ALNEVEX.Resources.Localization;

namespace ALNEVEX.Extensions
{
	public static class PageExtensions
	{
		public static void TrackPage(this Page page, string pageName = null)
		{
			// An explicit name wins, then a non-blank title, then the page's type name.
			pageName = pageName ?? (string.IsNullOrWhiteSpace(page.Title) ? page.GetType().Name : page.Title);

			Resolver.Resolve<ITracker>().SendView(pageName);
		}

		public static void SetBackButtonTitle(this Page page, string backButtonTitle)
		{
			// Null becomes an empty title, which is how ClearBackButtonTitle clears it.
			NavigationPage.SetBackButtonTitle(page, backButtonTitle ?? "");
		}

		public static void ClearBackButtonTitle(this Page page)
		{
			page.SetBackButtonTitle(null);
		}
	}
}
