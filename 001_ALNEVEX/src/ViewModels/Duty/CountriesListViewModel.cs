/*
 * Lists countries from the country queries as CountryListItem rows. It refills the list whenever
 * the importer announces new countries, but only while the view is on screen, because the
 * subscription is added on appearing and removed on disappearing. Choosing a country loads the
 * "limits" duty category and opens a limits list for it with that country attached.
 */
using System;
using System.Linq;
using System.Windows.Input;
using ALNEVEX.Core.Database.Entities;
using ALNEVEX.Mvvm;
using ALNEVEX.Models;
using XLabs.Ioc;
using System.Collections.ObjectModel;
using Xamarin.Forms;
using ALNEVEX.Views;
using Plugin.Messaging;
using ALNEVEX.Core.Queries.Duty;
using ALNEVEX.Helpers;
using ALNEVEX.Resources;

namespace ALNEVEX.ViewModels.Duty
{
	public class CountriesListViewModel : ViewModel
	{
		private ObservableCollection<CountryListItem> _items;
		public ObservableCollection<CountryListItem> Items {
			get { 
				return _items; 
			}
			set { 
				SetProperty (ref _items, value);
			}
		}

		public CountriesListViewModel ()
		{
			_items = new ObservableCollection<CountryListItem> ();

			//Init
			UpdateList ();
		}

		public override void OnViewAppearing ()
		{
			base.OnViewAppearing ();
			SubscribeToMessages ();
		}

		public override void OnViewDisappearing ()
		{
			base.OnViewDisappearing ();
			UnsubscribeFromMessages ();
		}

		private void SubscribeToMessages ()
		{
			// Subscribing with this instance pairs the subscription with the matching Unsubscribe
			// call below, so each appear and disappear cycle adds and removes exactly one handler.
			MessagingCenter.Subscribe<CountriesImportManager> (this, CountriesImportManager.CountriesImportedMessage, (manager) => {
				UpdateList ();
			});
		}

		private void UnsubscribeFromMessages () 
		{
			MessagingCenter.Unsubscribe<CountriesImportManager> (this, CountriesImportManager.CountriesImportedMessage);
		}

		private async void UpdateList ()
		{
			IsBusy = true;

			var queries = Resolver.Resolve<ICountriesQueries> ();
			var countries = (await queries.GetCountries ()).ToList();
			// A new collection replaces the old one, so the change is raised through SetProperty
			// instead of per-item events.
			Items = new ObservableCollection<CountryListItem> (countries.Select(c=> new CountryListItem(c)));

			IsBusy = false;
		}

		protected ICommand _detailsCommand;
		public ICommand DetailsCommand {
			get {
				if (_detailsCommand == null) {
					_detailsCommand = new Command<CountryListItem>(async (CountryListItem countryListItem) => {
						var queries = Resolver.Resolve<IDutyInformationQueries> ();
						var dutyLimits = await queries.GetDutyCategory("limits");

						// DutyLimits is assigned before Country, so the list view model builds its
						// rows twice: first without a country, then again with one.
						await Navigation.PushAsync<DutyLimitsListViewModel> ((viewModel, page) => {
							viewModel.DutyLimits = dutyLimits;
							viewModel.Country = countryListItem.Country;
						});
					});
				}

				return _detailsCommand;
			}
		}
	}
}
