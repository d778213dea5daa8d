using Xamarin.Forms;
using ALNEVEX.Models;
using ALNEVEX.Views;
using ALNEVEX.Configurations;

namespace ALNEVEX.ViewModels
{
	/// <summary>
	/// Menu list whose items come from a configuration type; the configuration's static items are
	/// shown at once and shown again after its task completes.
	/// </summary>
	public abstract class GridListViewModel<TGridMenuConfiguration> : BaseListMenuViewModel, IFooterViewModel where TGridMenuConfiguration:IListMenuConfiguration, new() {
		public abstract string Title { get; }
		public abstract View FooterView { get; }

		protected GridListViewModel () 
		{
			TGridMenuConfiguration config = new TGridMenuConfiguration ();
			InitMenuItems (config);
	
			// The items are shown again on the UI thread once the task succeeds; reading Exception
			// observes a failure, which leaves the items as they are.
			config.TaskMenuItems ().ContinueWith (e => {
				if (e.Exception == null) {
					Device.BeginInvokeOnMainThread (() => InitMenuItems (config));
				}
			});
		}

		protected void InitMenuItems (TGridMenuConfiguration config) {
			// Clearing first keeps the second fill from duplicating items.
			Items.Clear ();

			foreach (var item in config.MenuItems) {
				Items.Add (item);
			}
		}
	}
}
