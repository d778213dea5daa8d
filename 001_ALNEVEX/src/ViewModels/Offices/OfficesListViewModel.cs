/*
 * Lists the offices of one state, grouped under a state heading. Assigning State sets the title
 * and starts UpdateList, which loads the offices for that state and the full state list in
 * parallel. It then groups the offices by state id and orders the groups as the state list does.
 * While the page is visible it also listens for the offices-imported message and reloads the list
 * when it arrives. Selecting an entry opens the details page for that office.
 */
using ALNEVEX.Core.Database.Entities;
using ALNEVEX.Models;
using ALNEVEX.Mvvm;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows.Input;
using ALNEVEX.Core.Queries.Offices;
using System.Linq;
using ALNEVEX.Core.Services.States;
using XLabs.Ioc;
using ALNEVEX.Core.Services.States.Models;
using Xamarin.Forms;
using ALNEVEX.Helpers;

namespace ALNEVEX.ViewModels.Offices
{
    public class OfficesListViewModel : ViewModel
    {
        private ObservableCollection<ListItemGroup<string, OfficeListItem>> _items;
        /// <summary>
        /// Items of this list.
        /// </summary>
        public ObservableCollection<ListItemGroup<string, OfficeListItem>> Items
        {
            get { return _items; }
            set { SetProperty(ref _items, value); }
        }

        private State _state;
        public State State
        {
            get { return _state; }
            set
            {
                // Title reads value.Name, so the assigned state must not be null; UpdateList
                // itself also returns early when there is no state.
                _state = value;
                Title = value.Name;
                UpdateList();
            }
        }

        private string _title;
        public string Title
        {
            get { return _title; }
            set { SetProperty(ref _title, value); }
        }

        public OfficesListViewModel()
        {
            _items = new ObservableCollection<ListItemGroup<string, OfficeListItem>>();
        }

        public override void OnViewAppearing()
        {
            base.OnViewAppearing();
            // Subscribing on appear and unsubscribing on disappear means imports refresh the list
            // only while the page is shown, and no subscription stays behind for a hidden page.
            SubscribeToMessages();
        }
        public override void OnViewDisappearing()
        {
            base.OnViewDisappearing();
            UnsubscribeFromMessages();
        }

        private void SubscribeToMessages()
        {
            MessagingCenter.Subscribe<OfficesImportManager>(this,
                OfficesImportManager.OfficesImportedMessage,
                manager =>
                {
                    UpdateList();
                });
        }

        private void UnsubscribeFromMessages()
        {
            MessagingCenter.Unsubscribe<OfficesImportManager>(this, OfficesImportManager.OfficesImportedMessage);
        }

        private async void UpdateList()
        {
            if (State == null)
            {
                return;
            }

            IsBusy = true;

            // Both queries are started before either is awaited, so they run at the same time.
            var officesTask = XLabs.Ioc.Resolver.Resolve<IOfficesQueries>().GetOfficesForState(this.State.Id, new System.Threading.CancellationToken());

            var statesService = new StatesService();
            var statesTask = statesService.GetStates();


            var offices = await officesTask;

            var states = (await statesTask).ToList();
            // Keyed by state id; duplicate ids in the state list would make ToDictionary throw.
            var statesDic = states.ToDictionary((s) => s.Id);

            var stateGroupsDic = new Dictionary<string, GradientListItemGroup<string, OfficeListItem>>();
            foreach (var office in offices)
            {
                GradientListItemGroup<string, OfficeListItem> officeListItems = null;

                // The first office of each state creates its group, named after that state and
                // colored with the dark blue gradient resources. Every office's state id must be
                // present in the state list, or the indexer throws.
                if (!stateGroupsDic.TryGetValue(office.State, out officeListItems))
                {
                    officeListItems = new GradientListItemGroup<string, OfficeListItem>(statesDic[office.State].Name);
                    officeListItems.GradientStartColor = (Color)Application.Current.Resources["ALNEVEXDarkBlueGradientTop"];
                    officeListItems.GradientEndColor = (Color)Application.Current.Resources["ALNEVEXDarkBlueGradientBottom"];
                    stateGroupsDic[office.State] = officeListItems;
                }
                officeListItems.Add(new OfficeListItem(office));
            }

            var orderedGroups = new List<GradientListItemGroup<string, OfficeListItem>>();
            // Walking the state list, not the dictionary, fixes the group order: offices found for
            // states B then A still show as A then B when the state list runs A, B. States without
            // offices get no group.
            foreach (var state in states)
            {
                GradientListItemGroup<string, OfficeListItem> listGroup;
                if (stateGroupsDic.TryGetValue(state.Id, out listGroup))
                {
                    orderedGroups.Add(listGroup);
                }
            }

            // The whole collection is replaced at once, and IsBusy is cleared only after that.
            Items = new ObservableCollection<ListItemGroup<string, OfficeListItem>>(orderedGroups);
            IsBusy = false;
        }

        #region Commands

        /// <summary>
        /// Shows details for a given office.
        /// </summary>
        protected ICommand _detailsCommand;
        public ICommand DetailsCommand
        {
            get
            {
                // lazy initialization
                return _detailsCommand ??
                       (_detailsCommand = new Command<OfficeListItem>(officeListItem =>
                       {
                           // The details page receives the entity carried by the tapped list item.
                           Navigation.PushAsync<OfficeDetailsViewModel>((viewModel, page) =>
                           {
                               viewModel.Office = officeListItem.Office;
                           });
                       }));
            }
        }

        #endregion
    }
}
