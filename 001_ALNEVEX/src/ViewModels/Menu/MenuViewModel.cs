/*
 * Holds the app menu: the constructor fills Items from MenuConfiguration, and OpenCommand turns a
 * tapped item id back into its MenuItem and broadcasts it, so another part of the app can open it.
 */
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Input;
using ALNEVEX.Configurations;
using ALNEVEX.Models;
using ALNEVEX.Mvvm;
using Xamarin.Forms;
using MenuItem = ALNEVEX.Models.MenuItem;

namespace ALNEVEX.ViewModels.Menu
{
    public class MenuViewModel : ViewModel
    {
        #region fields

        private ObservableCollection<MenuItem> _items;
        private ICommand _openCommand;

        #endregion

        #region properties

        public ObservableCollection<MenuItem> Items
        {
            get { return _items; }
            set { SetProperty(ref _items, value); }
        }

        #endregion


        #region ctor

        public MenuViewModel()
        {
            _items = new ObservableCollection<MenuItem>();
            InitMenuItems();
        }

        #endregion


        #region commands

        public ICommand OpenCommand
        {
            get
            {
                return _openCommand ?? (_openCommand = new Command<string>(itemId =>
                {
                    // The id must match an item's Id, or First throws; the matching item itself is
                    // the message sender, and "Open" is the message name.
                    MessagingCenter.Send<MenuItem>(_items.First(i => i.Id == itemId), "Open");
                }));
            }
        }

        #endregion

        #region Private Methods

        void InitMenuItems()
        {
            // Clearing first means a repeat call replaces the items instead of duplicating them.
            Items.Clear();

            var config = new MenuConfiguration();
            foreach (var item in config.MenuItems)
            {
                Items.Add(item);
            }
        }

        #endregion
    }

}
