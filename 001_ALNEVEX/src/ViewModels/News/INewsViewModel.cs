/*
 * Flat news list contract: observable items, a details command and an Update method.
 */
using System.Windows.Input;
using System.Collections.ObjectModel;
using ALNEVEX.Models;

namespace ALNEVEX.ViewModels.News
{
    public interface INewsViewModel
    {
        ObservableCollection<NewsListItem> Items { get; }

        ICommand DetailsCommand { get; }

        void Update();
    }
}
