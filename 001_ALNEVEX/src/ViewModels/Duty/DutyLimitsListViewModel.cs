/*
 * Shows the subcategories of a duty-limits category, ordered by their Order value, with an
 * optional country banner. A tapped row is routed to a tobacco calculator, a nested list of the
 * same kind, or a details page. Both the Country and DutyLimits setters rebuild the list, but
 * nothing is built until DutyLimits is set, so the two can be assigned in either order.
 */
using System;
using System.Linq;
using System.Windows.Input;
using ALNEVEX.Core.Database.Entities;
using ALNEVEX.Extensions;
using ALNEVEX.Models;
using ALNEVEX.Mvvm;
using Xamarin.Forms;
using System.Collections.ObjectModel;
using ALNEVEX.Core.Services.Duty.Models;
using ALNEVEX.Analytics;

namespace ALNEVEX.ViewModels.Duty
{
	public class DutyLimitsListViewModel : ViewModel
	{
		public DutyLimitsListViewModel ()
		{
			_items = new ObservableCollection<DutyLimitsListItem> ();
		}

		private string _title;
		public string Title {
			get { 
				return _title; 
			}
			set { 
				SetProperty (ref _title, value);
			}
		}

		private CountryEntity _country;
		public CountryEntity Country {
			get { 
				return _country; 
			}
			set { 
				_country = value;
				UpdateList ();
			}
		}

		private bool _hasCountry;
		public bool HasCountry {
			get { 
				return _hasCountry; 
			}
			set { 
				SetProperty (ref _hasCountry, value);
			}
		}

		private DutyLimitsEntity _dutyLimits;
		public DutyLimitsEntity DutyLimits {
			get { 
				return _dutyLimits; 
			}
			set { 
				_dutyLimits = value;
				UpdateList ();
			}
		}

		private string _countryIcon;
		public string CountryIcon {
			get { 
				return _countryIcon; 
			}
			set { 
				SetProperty (ref _countryIcon, value);
			}
		}

		private string _countryName;
		public string CountryName {
			get { 
				return _countryName; 
			}
			set { 
				SetProperty (ref _countryName, value);
			}
		}

		private ObservableCollection<DutyLimitsListItem> _items;
		public ObservableCollection<DutyLimitsListItem> Items {
			get { 
				return _items; 
			}
			set { 
				SetProperty (ref _items, value);
			}
		}

		/// <summary>
		/// Clears and refills the existing Items collection rather than replacing it. When Country
		/// is null, HasCountry turns false, but CountryIcon and CountryName keep any earlier
		/// values.
		/// </summary>
		private void UpdateList() {
			if (DutyLimits == null) {
				return;
			}

			IsBusy = true;
			Title = DutyLimits.CategoryName;

			Items.Clear ();
			// Items are sorted ascending by Order; rows with equal Order values keep their source
			// order, because OrderBy is a stable sort.
			var sortedList = DutyLimits.SubCategories.OrderBy (e => e.Order);
			foreach (var category in sortedList) {
				var listItem = new DutyLimitsListItem (category);
				Items.Add (listItem);
			}

			HasCountry = Country != null;

			if (HasCountry) {
				CountryIcon = Country.Icon ();
				CountryName = Country.Name;
			}
			IsBusy = false;
		}

		/// <summary>
		/// A category with at least one subcategory opens another instance of this list, which
		/// allows drill-down to any depth; a leaf category opens the details page.
		/// </summary>
		private void NavigateToDetailViewModel(DutyLimitsListItem item) {
			var dutyLimits = item.DutyLimits;
			// Only the tobacco category for a country whose Eu flag is "N" uses the calculator;
			// without a country it opens like any other category.
			if (dutyLimits.CategoryName == "Rauchwaren" && HasCountry && Country.Eu.Equals ("N")) {
				Navigation.PushAsync<DutyLimitsTobaccosCalculatorViewModel> ((viewModel, page) => {
					viewModel.Country = Country;
					viewModel.DutyLimits = dutyLimits;
				});
			} else if (item.DutyLimits.SubCategories != null && item.DutyLimits.SubCategories.Count > 0) {
				// Country is assigned before DutyLimits, so the new list's first UpdateList
				// returns early and its rows are built only once.
				Navigation.PushAsync<DutyLimitsListViewModel> ((viewModel, page) => {
					viewModel.Country = Country;
					viewModel.DutyLimits = dutyLimits;
				});
			} else {
				// The details view model renders only when DutyLimits is set, so Country must stay
				// first here.
				Navigation.PushAsync<DutyLimitsDetailsViewModel> ((viewModel, page) => {
					viewModel.Country = Country;
					viewModel.DutyLimits = dutyLimits;
				});
			}
		}

		protected ICommand _detailsCommand;
		public ICommand DetailsCommand {
			get {
				if (_detailsCommand == null) {
					_detailsCommand = new Command<DutyLimitsListItem>((DutyLimitsListItem item) => {
						NavigateToDetailViewModel(item);
					});
				}
				return _detailsCommand;
			}
		}
	}
}
