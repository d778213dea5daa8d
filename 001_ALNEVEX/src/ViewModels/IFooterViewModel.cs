/*
 * Contract for view models exposing a Xamarin.Forms view as footer.
 */
using Xamarin.Forms;

namespace ALNEVEX.ViewModels
{
    public interface IFooterViewModel
    {
        View FooterView { get; }
    }
}
