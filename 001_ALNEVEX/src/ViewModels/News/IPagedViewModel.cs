/*
 * Contract for view models exposing a single NextPageCommand.
 */
using System.Windows.Input;

namespace ALNEVEX.ViewModels.News
{
    public interface IPagedViewModel
    {
        // Commands
        ICommand NextPageCommand { get; }
    }
}
