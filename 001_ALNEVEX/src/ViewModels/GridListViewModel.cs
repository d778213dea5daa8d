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
	
			// The continuation runs whether the task succeeds or fails, since e is never null; it
			// may also run off the UI thread.
			config.TaskMenuItems ().ContinueWith (e => {
				if (e != null) {
					InitMenuItems (config);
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
