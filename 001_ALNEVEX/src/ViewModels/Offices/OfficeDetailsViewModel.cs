/*
 * Presents one customs office on a details page. Assigning Office is the single entry point: its
 * setter copies each displayed value into bindable properties, splits the comma-separated opening
 * hours into list items and builds an image source when an image address is given. The commands
 * read from that state, either opening the map page for the same office entity or dialing the
 * copied phone number.
 */
using ALNEVEX.Core.Database.Entities;
using ALNEVEX.Extensions;
using ALNEVEX.Models;
using ALNEVEX.Mvvm;
using System.Collections.ObjectModel;
using System.Windows.Input;
using Xamarin.Forms;
using System;
using Plugin.Messaging;
using ALNEVEX.Analytics;
using ALNEVEX.Helpers;

namespace ALNEVEX.ViewModels.Offices
{
    public class OfficeDetailsViewModel : ViewModel
    {
        private OfficeEntity _office;

        /// <summary>
        /// Office entity.
        /// </summary>
        public OfficeEntity Office
        {
            get
            {
                return _office;
            }
            set
            {
                // The entity must be non-null here, since UpdateFromOffice reads its members
                // without checking.
                _office = value;
                UpdateFromOffice();
            }
        }
        
        string _name;
        /// <summary>
        /// Name of the office.
        /// </summary>
        public string Name
        {
            get { return _name; }
            set { SetProperty(ref _name, value); }
        }

        private ImageSource _imageUrl;
        public ImageSource ImageUrl
        {
            get
            {
                return _imageUrl;
            }
            set
            {
                SetProperty(ref _imageUrl, value);
            }
        }

        string _shortName;
        /// <summary>
        /// Name of the office.
        /// </summary>
        public string ShortName
        {
            get { return _shortName; }
            set { SetProperty(ref _shortName, value); }
        }

        string _street;
        /// <summary>
        /// Street address of the office.
        /// </summary>
        public string Street
        {
            get { return _street; }
            set { SetProperty(ref _street, value); }
        }

        string _zipCity;
        /// <summary>
        /// Zip code and city of the office.
        /// </summary>
        public string ZipCity
        {
            get { return _zipCity; }
            set { SetProperty(ref _zipCity, value); }
        }

        string _phone;
        /// <summary>
        /// Phone number for this office.
        /// </summary>
        public string Phone
        {
            get { return _phone; }
            set { SetProperty(ref _phone, value); }
        }

        string _fax;
        /// <summary>
        /// Fax number for this office.
        /// </summary>
        public string Fax
        {
            get { return _fax; }
            set { SetProperty(ref _fax, value); }
        }

        string _bankName;
        /// <summary>
        /// Name of the bank associated with this office.
        /// </summary>
        public string BankName
        {
            get { return _bankName; }
            set { SetProperty(ref _bankName, value); }
        }

        string _iban;
        /// <summary>
        /// IBAN of the bank for this office.
        /// </summary>
        public string Iban
        {
            get { return _iban; }
            set { SetProperty(ref _iban, value); }
        }

        string _bic;
        /// <summary>
        /// BIC of the bank for this office.
        /// </summary>
        public string Bic
        {
            get { return _bic; }
            set { SetProperty(ref _bic, value); }
        }

        string _dvr;
        /// <summary>
        /// DVR number for this office.
        /// </summary>
        public string Dvr
        {
            get { return _dvr; }
            set { SetProperty(ref _dvr, value); }
        }

        protected ObservableCollection<OpeningHourListItem> _openingHours;
        /// <summary>
        /// List of opening hours.
        /// </summary>
        public ObservableCollection<OpeningHourListItem> OpeningHours
        {
            get { return _openingHours; }
            set { SetProperty(ref _openingHours, value); }
        }

        /// <summary>
        /// Splits the office's opening hours on commas and trims each part, so "Mo-Fr 8-12, Sa
        /// 9-11" becomes the two items "Mo-Fr 8-12" and "Sa 9-11". An empty string yields one empty
        /// item, and Office.OpeningHours must not be null.
        /// </summary>
        private ObservableCollection<OpeningHourListItem> GetOpeningHours()
        {
            var openingHours = new ObservableCollection<OpeningHourListItem>();
            foreach (var openingHoursValue in Office.OpeningHours.Split(','))
            {
                openingHours.Add(new OpeningHourListItem
                {
                    OpenHoursValue = openingHoursValue.Trim()
                });
            }

            return openingHours;
        }

        public OfficeDetailsViewModel()
        {
            // Writes the field directly, so the page has an empty list to bind to before any
            // office is assigned, without raising a change notification.
            _openingHours = new ObservableCollection<OpeningHourListItem>();
        }

        private void UpdateFromOffice()
        {
            Name = Office.LongName;
            ShortName = Office.LongName;
            Street = Office.Street;
            // Zip and city are joined with a single space, so 1234 and Sample give "1234 Sample".
            ZipCity = Office.Zip + " " + Office.City; 
            Phone = Office.Phone;
            Fax = Office.Fax;
            BankName = Office.BankName;
            Iban = Office.Iban;
            Bic = Office.Bic;
            Dvr = Office.Dvr;
            // A fresh collection replaces the old one on each assignment, so the binding sees a
            // property change rather than item changes.
            OpeningHours = GetOpeningHours();

            // When the entity has no image address, ImageUrl keeps whatever it held before. When
            // it has one, the address must be an absolute URI or the Uri constructor throws.
            if (Office.ImageUrl != null)
            {
                ImageUrl = ImageSource.FromUri(new Uri(Office.ImageUrl));
            }
        }

        #region Commands

        protected ICommand _showInMapCommand;
        public ICommand ShowInMapCommand
        {
            get
            {
                // lazy initialization
                return _showInMapCommand ??
                       (_showInMapCommand = new Command(() =>
                       {
                           // Hands the stored entity, not the copied fields, to the map page,
                           // whose own Office setter fills its properties.
                           Navigation.PushAsync<OfficesMapViewModel>((viewModel, page) =>
                           {
                               viewModel.Office = this._office;
                           });
                       }));
            }
        }

        protected ICommand _makeCallCommand;
        public ICommand MakeCallCommand
        {
            get
            {
                // lazy initialization
                return _makeCallCommand ??
                       (_makeCallCommand = new Command(() =>
                       {
                           // Dials the copied Phone value, which follows the last assigned office.
                           PhoneHelper.DialNumber(Phone);
                       }));
            }
        }

        #endregion
    }
}
