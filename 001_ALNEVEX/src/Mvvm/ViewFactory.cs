using System;
using System.Collections.Generic;
using Xamarin.Forms;

namespace ALNEVEX.Mvvm
{
    /// <summary>
    /// Builds a page from its view model's type. Registrations map view model types to page types,
    /// so one page type may serve several view models.
    /// </summary>
    public static class ViewFactory
    {
        private static readonly Dictionary<Type, Type> _pageTypes = new Dictionary<Type, Type>();

        public static void Register<TView, TViewModel>()
            where TView : Page
            where TViewModel : ViewModel
        {
            _pageTypes[typeof(TViewModel)] = typeof(TView);
        }

        /// <summary>
        /// Makes a new view model and its page, runs the initializer (may be null), then binds the
        /// page to the view model and gives the view model the page's navigation.
        /// </summary>
        public static object CreatePage(Type viewModelType, Action<object, object> initializer)
        {
            var viewModel = (ViewModel)Activator.CreateInstance(viewModelType);
            var page = (Page)Activator.CreateInstance(_pageTypes[viewModelType]);

            initializer?.Invoke(viewModel, page);

            page.BindingContext = viewModel;
            viewModel.Navigation = new ViewModelNavigation(page.Navigation);
            return page;
        }

        public static object CreatePage<TViewModel, TPage>(Action<TViewModel, TPage> initializer)
            where TViewModel : ViewModel
        {
            return CreatePage(typeof(TViewModel), initializer == null ? null : new Action<object, object>((model, page) => initializer((TViewModel)model, (TPage)page)));
        }
    }
}
