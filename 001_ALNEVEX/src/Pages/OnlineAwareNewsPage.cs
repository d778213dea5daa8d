/*
 * Base page for news screens that alerts the user when the bound view model's CurrentState becomes
 * NoInternet. The constructor binds NewsStateProperty one-way to CurrentState. On each change the
 * static callback assigns the new value to NewsState, whose setter stores it and calls
 * CheckNewsState.
 */
using ALNEVEX.ViewModels.News;
using Xamarin.Forms;

namespace ALNEVEX.Pages
{
    public abstract class OnlineAwareNewsPage : Mvvm.BaseView
    {
        /// <summary>
        /// Defaults to Ok, so no alert shows until the bound CurrentState differs from Ok.
        /// </summary>
        public static readonly BindableProperty NewsStateProperty =
            BindableProperty.Create("NewsState",
                typeof(OnlineAwareNewsViewModel.NewsState),
                typeof(OnlineAwareNewsPage),
                OnlineAwareNewsViewModel.NewsState.Ok,
                BindingMode.OneWay,
                propertyChanged: OnNewsStateChanged);

        protected OnlineAwareNewsPage()
        {
            SetBinding(NewsStateProperty, new Binding("CurrentState", BindingMode.OneWay));
        }
        /// <summary>
        /// Writing back the same value does not change the property again, so this callback does
        /// not loop.
        /// </summary>
        private static void OnNewsStateChanged(BindableObject bindable, object oldValue, object newValue)
        {
            ((OnlineAwareNewsPage)bindable).NewsState = (OnlineAwareNewsViewModel.NewsState)newValue;
        }

        public OnlineAwareNewsViewModel.NewsState NewsState
        {
            get { return (OnlineAwareNewsViewModel.NewsState)GetValue(NewsStateProperty); }
            set
            {
                SetValue(NewsStateProperty, value);
                CheckNewsState(value);
            }
        }

        /// <summary>
        /// Only NoInternet raises an alert; other states do nothing.
        /// </summary>
        private void CheckNewsState(ALNEVEX.ViewModels.News.OnlineAwareNewsViewModel.NewsState newsState)
        {
            switch (newsState)
            {
                case ALNEVEX.ViewModels.News.OnlineAwareNewsViewModel.NewsState.NoInternet:
                    DisplayAlert("Fehler", "Das Service konnte nicht geladen werden, da es nur online verfügbar ist.", "Ok");
                    break;
            }
        }
    }
}
