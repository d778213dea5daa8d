/*
 * Base for the view models that BaseView binds to: it holds the wrapped navigation and a busy
 * flag, and offers appearing and disappearing hooks that BaseView calls.
 */
using System;
using System.Runtime.CompilerServices;
using XLabs;
using XLabs.Data;
using XLabs.Ioc;
using Xamarin.Forms;

namespace ALNEVEX.Mvvm
{
    public abstract class ViewModel : ObservableObject, IViewModel
    {
        public ViewModelNavigation Navigation { get; set; }
 
        private bool _isBusy;
        public bool IsBusy
        {
            get { return _isBusy; }
            // SetProperty raises the change notification that the page's IsBusy binding listens
            // to.
            set { SetProperty(ref _isBusy, value); }
        }

        public virtual void OnViewAppearing()
        {
        }

        public virtual void OnViewDisappearing()
        {
        }

        [Obsolete("Use the SetProperty method instead.")]
        protected bool ChangeAndNotify<T>(ref T property, T value, [CallerMemberName] string propertyName = "")
        {
            return SetProperty(ref property, value, propertyName);
        }
    }
}
