/*
 * Base page that binds its navigation and busy state to its view model, and tells a ViewModel
 * binding context when the page appears or disappears.
 */
using Xamarin.Forms;

namespace ALNEVEX.Mvvm
{
    public class BaseView : ContentPage
    {
        public BaseView()
        {
            // NavigationConverter supports only ConvertBack, so this binding works only by pushing
            // the page's INavigation into the view model, wrapped as ViewModelNavigation.
            this.SetBinding(ContentPage.NavigationProperty, new Binding("Navigation", BindingMode.Default, new NavigationConverter()));
            this.SetBinding(ContentPage.IsBusyProperty, new Binding("IsBusy", BindingMode.Default));
        }

        protected override void OnAppearing()
        {
            base.OnAppearing ();

            if (this.BindingContext != null && this.BindingContext is ViewModel)
            {
                ((ViewModel) this.BindingContext).OnViewAppearing();
            }
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing ();

            if (this.BindingContext != null && this.BindingContext is ViewModel)
            {
                ((ViewModel) this.BindingContext).OnViewDisappearing();
            }
        }
    }
}
