/*
 * Hosts the master-detail shell, with the menu page as master and the home page inside a
 * NavigationPage as the first detail. It broadcasts a message when the menu is shown or hidden.
 * For any MenuItem sent under "Open", it swaps in that item's page and closes the menu.
 */
using System;
using ALNEVEX.Extensions;
using ALNEVEX.Helpers;
using ALNEVEX.Models;
using ALNEVEX.ViewModels;
using ALNEVEX.ViewModels.Menu;
using Xamarin.Forms;

namespace ALNEVEX.Pages
{
    public class RootPage : MasterDetailPage
    {
        public static readonly string MenuPresentedMessage = "alnevex.rootpage.menu.presented";
        public static readonly string MenuHiddenMessage = "alnevex.rootpage.menu.hidden";

        public RootPage()
        {
            IsPresentedChanged += (sender, args) => {
                if (IsPresented) {
                    MessagingCenter.Send(this, MenuPresentedMessage);
                } else {
                    MessagingCenter.Send(this, MenuHiddenMessage);
                }
            };

            Master = ViewFactoryExtensions.CreatePage<MenuViewModel>();

            // NavigateTo sets IsPresented to false before the settings value is applied below, so
            // the stored start-up value decides what the menu finally shows.
            NavigateTo(new NavigationPage(ViewFactoryExtensions.CreatePage<HomeViewModel>()));

            // Wird von der Menüseite aufgerufen -> Seite zuweisen
            MessagingCenter.Subscribe<ALNEVEX.Models.MenuItem>(this, "Open", (menuItem) => {
                // CreatePage is invoked without a null check, so any item sent here must have one.
                var page = menuItem.CreatePage();
                this.NavigateTo(page);
            });

            // Initiale Einstellungen
            IsPresented = Settings.OpenMenuOnStart;  // Menü ein- bzw. ausgefahren?
            Settings.OpenMenuOnStart = false;  // Ab jetzt nur noch manuell aus-/einfahren
        }

        public async void NavigateTo(Page page)
        {
            Detail = page;
            IsPresented = false;
        }
    }
}
