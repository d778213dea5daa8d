/*
 * News contract with items grouped under string keys, a details command and Update.
 */
using System.Windows.Input;
using System.Collections.ObjectModel;
using ALNEVEX.Models;

namespace ALNEVEX.ViewModels.News
{
    public interface IGroupedNewsViewModel
    {
        ObservableCollection<GradientListItemGroup<string, NewsListItem>> Items { get; }

        ICommand DetailsCommand { get; }

        void Update();
    }
}
