/*
 * Wraps a page's INavigation so view models can navigate without holding pages. Page-based methods
 * pass straight through; the generic overloads let a caller name a view model type, build its page
 * with ViewFactory.CreatePage and push it normally or modally. RemoveAsync finds a page by its
 * view model and takes it off the stack.
 */
using System.Threading.Tasks;
using Xamarin.Forms;

namespace ALNEVEX.Mvvm
{
    public class ViewModelNavigation
    {
        /// <summary>
        /// Set once by the constructor from the page's navigation; every call on this class
        /// forwards to it.
        /// </summary>
        private readonly INavigation _implementor;

        public ViewModelNavigation(INavigation implementor)
        {
            _implementor = implementor;
        }

        public Task PushAsync(Page page, bool animated = true)
        {
            return _implementor.PushAsync(page, animated);
        }

        public Task PushAsync<TViewModel>(bool animated = true)
            where TViewModel : ViewModel
        {
            return PushAsync<TViewModel>(null, animated);
        }

        public Task PushAsync<TViewModel>(System.Action<TViewModel, Page> activateAction, bool animated = true)
            where TViewModel : ViewModel
        {
            // The activate action goes to ViewFactory.CreatePage together with the view model
            // type; the overloads without it pass null.
            return PushAsync(ViewFactory.CreatePage<TViewModel, Page>(activateAction) as Page, animated);
        }

        public Task PopAsync(bool animated = true)
        {
            return _implementor.PopAsync(animated);
        }

        public Task PopToRootAsync(bool animated = true)
        {
            return _implementor.PopToRootAsync(animated);
        }

        public Task PushModalAsync(Page page, bool animated = true)
        {
            return _implementor.PushModalAsync(page, animated);
        }

        public Task PushModalAsync<TViewModel>(bool animated = true)
            where TViewModel : ViewModel
        {
            return PushModalAsync<TViewModel>(null, animated);
        }

        public Task PushModalAsync<TViewModel>(System.Action<TViewModel, Page> activateAction, bool animated = true)
            where TViewModel : ViewModel
        {
            return PushModalAsync(ViewFactory.CreatePage<TViewModel, Page>(activateAction) as Page, animated);
        }

        public Task PopModalAsync(bool animated = true)
        {
            return _implementor.PopModalAsync(animated);
        }

        //
        // Summary:
        //
        //     Removes the page bound to the specified view model from the navigation stack.
        //
        // Parameters:
        //
        //   viewModel:
        //     The view model whose page is removed.
        public async Task RemoveAsync<TViewModel>(TViewModel viewModel, bool animated = true)
            where TViewModel : ViewModel
        {
            foreach (Page page in _implementor.NavigationStack)
            {
                // Pages are matched by reference on their binding context, so only a page bound to
                // this exact view model instance matches.
                if (page.BindingContext == viewModel)
                {
                    // If the matching page is on top of the stack, it is popped, animated if
                    // requested; a page below the top is removed from the stack.
                    if (_implementor.NavigationStack[_implementor.NavigationStack.Count - 1] == page)
                    {
                        await PopAsync(animated);
                    }
                    else
                    {
                        // Remove page
                        _implementor.RemovePage(page);
                    }

                    // Clearing the binding context detaches the removed page from the view model.
                    page.BindingContext = null;

                    // Returning at once stops after the first match, so the enumeration does not
                    // go on over a stack that was just changed; if no page matches, the method
                    // ends without doing anything.
                    return;
                }
            }
        }
    }
}
