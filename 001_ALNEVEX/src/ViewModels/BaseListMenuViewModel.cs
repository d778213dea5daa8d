/*
 * A list-menu base view model: it keeps an observable collection of menu items and one shared open
 * command. The command takes a page factory, so a page is built only when the command runs, and
 * then pushed.
 */
using System;
using System.Windows.Input;
using ALNEVEX.Mvvm;
using ALNEVEX.Views;
using XLabs.Ioc;
using Xamarin.Forms;
using MenuItem = ALNEVEX.Models.MenuItem;
using ALNEVEX.Models;
using System.Collections.ObjectModel;
using ALNEVEX.Resources;

namespace ALNEVEX.ViewModels
{
	public class BaseListMenuViewModel : ViewModel
	{
		protected ObservableCollection<MenuItem> _items;
		public ObservableCollection<MenuItem> Items {
			get { 
				return _items; 
			}
			set { 
				SetProperty (ref _items, value);
			}
		}

		public BaseListMenuViewModel () {
			_items = new ObservableCollection<MenuItem> ();
		}

		protected ICommand _openCommand;
		public ICommand OpenCommand {
			get {
				// The command is created on first read and reused after that; the factory is
				// invoked anew on every execution.
				return _openCommand ?? (_openCommand = new Command<Func<Page>> ((createPage) => {
					var page = createPage.Invoke();
					Navigation.PushAsync (page);
				}));
			}
		}
	}
}
