/*
 * Menu page that tracks whether RootPage's menu is shown and turns list taps into actions. A
 * tapped item runs its own CustomAction if it has one, otherwise the view model's OpenCommand with
 * the item's Id, and then the selection is cleared.
 */
using ALNEVEX.Models;
using ALNEVEX.ViewModels.Menu;
using ALNEVEX.Extensions;
using System;
using Xamarin.Forms;

namespace ALNEVEX.Pages
{
	public partial class MenuPage : ContentPage
	{
		#region Properties

		public static readonly BindableProperty MenuVisibleProperty = BindableProperty.Create("MenuVisible", typeof(Boolean), typeof(MenuPage), false, BindingMode.OneWay, null, null, null, null);
		
		public bool MenuVisible
		{
			get { return (bool)GetValue(MenuVisibleProperty); }
			set { SetValue(MenuVisibleProperty, value); }
		}
		#endregion

		public MenuPage()
		{
			InitializeComponent();
			this.ClearBackButtonTitle();
		}

		protected override void OnAppearing ()
		{
			base.OnAppearing();
			// These subscriptions are removed again in OnDisappearing, so the flag only follows
			// RootPage messages while this page is on screen.
			Xamarin.Forms.MessagingCenter.Subscribe<RootPage>(this, RootPage.MenuPresentedMessage, (sender) => MenuVisible = true);
			Xamarin.Forms.MessagingCenter.Subscribe<RootPage>(this, RootPage.MenuHiddenMessage, (sender) => MenuVisible = false);
		}

		protected override void OnDisappearing()
		{
			base.OnDisappearing();
			Xamarin.Forms.MessagingCenter.Unsubscribe<RootPage>(this, RootPage.MenuPresentedMessage);
			Xamarin.Forms.MessagingCenter.Unsubscribe<RootPage>(this, RootPage.MenuHiddenMessage);
		}
		void OnItemSelected(object sender, SelectedItemChangedEventArgs e)
		{
			// Clearing the selection at the end of this handler raises the event again with a null
			// item, and this return ends that second call.
			if (e.SelectedItem == null) {
				return;
			}

			var vm = BindingContext as MenuViewModel;
			if (vm != null) {
				var menuItem = (Models.MenuItem)e.SelectedItem;
				if (menuItem.CustomAction != null) {
					menuItem.CustomAction.Invoke ();
				} else {
					var cmd = vm.OpenCommand;
					if (cmd.CanExecute (menuItem.Id)) {
						cmd.Execute (menuItem.Id);
					}
				}
			}
				
			((ListView)sender).SelectedItem = null;
		}
	}
}
