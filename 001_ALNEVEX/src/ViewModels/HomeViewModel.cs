/*
 * Home screen commands, each created on first read, that push the calculator, duty, news or
 * offices overview. It also holds a family-bonus visibility flag kept in the application's
 * properties dictionary.
 */
using System.Resources;
using System.Windows.Input;
using ALNEVEX.Configurations;
using ALNEVEX.Core.Database.Entities;
using ALNEVEX.Core.Queries.Duty;
using ALNEVEX.Analytics;
using ALNEVEX.Mvvm;
using ALNEVEX.ViewModels.Calculators;
using ALNEVEX.ViewModels.Duty;
using ALNEVEX.ViewModels.Offices;
using ALNEVEX.ViewModels.News;
using XLabs.Ioc;
using Xamarin.Forms;
using ALNEVEX.Resources;

namespace ALNEVEX.ViewModels
{
	public class HomeViewModel : ViewModel
	{
		protected ICommand _showCalculatorCommand;
		private const string FamilyBonusKey = "FamiliBonusKey";

		/// <summary>
		/// Reading this property also stores false for the family-bonus flag, so
		/// IsFamilyBonusVisible reports false from then on.
		/// </summary>
		public ICommand ShowCalculatorCommand {
			get {
				if (_showCalculatorCommand == null) {
					_showCalculatorCommand = new Command (() => {
						Navigation.PushAsync<CalculatorOverviewViewModel> ();
					});
				}
				IsFamilyBonusVisible = false;
				return _showCalculatorCommand;
			}
		}
			
		/// <summary>
		/// Returns true until a value is stored under FamilyBonusKey; after that the stored value
		/// is returned. The cast assumes the stored value is a bool, which the setter ensures.
		/// </summary>
		public bool IsFamilyBonusVisible {
			get { 
				return !Xamarin.Forms.Application.Current.Properties.ContainsKey (FamilyBonusKey) ? true : (bool)Xamarin.Forms.Application.Current.Properties[FamilyBonusKey]; 
			}
			set { 
				Xamarin.Forms.Application.Current.Properties [FamilyBonusKey] = value; 
			}
		}

		protected ICommand _showDutyCommand;
		public ICommand ShowDutyCommand {
			get {
				if (_showDutyCommand == null) {
					_showDutyCommand = new Command (() => {
						Navigation.PushAsync<DutyOverviewViewModel> ();
					});
				}

				return _showDutyCommand;
			}
		}

		protected ICommand _showNewsCommand;
		public ICommand ShowNewsCommand {
			get {
				if (_showNewsCommand == null) {
					_showNewsCommand = new Command (() => {
						// The callback gives the pushed page its title and calls Update on the new
						// view model.
						Navigation.PushAsync<OverviewNewsViewModel> ((viewModel, page) => {
							page.Title = "Newsübersicht";
							viewModel.Update();
						});
					});
				}

				return _showNewsCommand;
			}
		}

		protected ICommand _showOfficesCommand;
		public ICommand ShowOfficesCommand {
			get {
				if (_showOfficesCommand == null) {
					_showOfficesCommand = new Command(() => {
						Navigation.PushAsync<OfficesOverviewViewModel>();
					});
				}

				return _showOfficesCommand;
			}
		}
	}
}
