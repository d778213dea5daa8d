/*
 * Builds the start page of the office section: a single group of states under a localized header,
 * plus a description that mentions when offices were last checked. The constructor starts loading
 * the states, and tapping a state opens the office list for it.
 */
using ALNEVEX.Core.Services.States.Models;
using ALNEVEX.Extensions;
using ALNEVEX.Models;
using ALNEVEX.Mvvm;
using System.Collections.ObjectModel;
using System.Windows.Input;
using ALNEVEX.Core.Services.States;
using ALNEVEX.Resources.Localization;
using ALNEVEX.Helpers;
using Xamarin.Forms;

namespace ALNEVEX.ViewModels.Offices
{
    public class OfficesOverviewViewModel : ViewModel
    {
        private ObservableCollection<ListItemGroup<string, StateListItem>> _items;
        /// <summary>
        /// Items of this list.
        /// </summary>
        public ObservableCollection<ListItemGroup<string, StateListItem>> Items
        {
            get { return _items; }
            set { SetProperty(ref _items, value); }
        }

        public string DescriptionText
        {
            get
            {
                var descriptionText = LocalizationResources.OfficeOverviewDescription;

                // The update line appears only once LastOfficeCheck differs from its default, and
                // the date uses the short date pattern "d" of the current culture. Because the
                // text is computed on each read, it raises no change notification.
                if (Settings.LastOfficeCheck != Settings.LastOfficeCheckDefault)
                {
                    descriptionText += "\n\n";
                    descriptionText += string.Format(LocalizationResources.OfficeOverviewLastUpdateFormat,
                        Settings.LastOfficeCheck.ToString("d"));
                }

                return descriptionText;
            }
        }

        public string HeaderText
        {
            get { return LocalizationResources.OfficeOverviewHeader; }
        }

        public OfficesOverviewViewModel()
        {
            _items = new ObservableCollection<ListItemGroup<string, StateListItem>>();
            LoadItems();
        }

        /// <summary>
        /// Runs as async void from the constructor, so the list fills in after construction; if no
        /// states come back, Items stays empty.
        /// </summary>
        private async void LoadItems()
        {
            var service = new StatesService();
            var states = await service.GetStates();

            if (states != null)
            {
                var group = new ListItemGroup<string, StateListItem>(HeaderText);
                foreach (var state in states)
                {
                    group.Add(new StateListItem(state));
                }
                // Adding to the existing collection, rather than replacing it, lets the bound list
                // show the group through the collection's own change event.
                Items.Add(group);
            }
        }
        
        #region Commands

        /// <summary>
        /// Shows the offices of a given state.
        /// </summary>
        protected ICommand _detailsCommand;
        public ICommand DetailsCommand
        {
            get
            {
                // lazy initialization
                return _detailsCommand ??
                       (_detailsCommand = new Command<StateListItem>(stateListItem =>
                       {
                           Navigation.PushAsync<OfficesListViewModel>((viewModel, page) =>
                           {
                               // Assigning State on the new page sets its title and starts loading
                               // its offices.
                               viewModel.State = stateListItem.State;
                           });
                       }));
            }
        }

        #endregion
    }
}
