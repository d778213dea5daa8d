/*
 * Holds the data for a map page showing a single office. Setting Office copies its name,
 * coordinates and address into bindable properties, and the command hands the entity's coordinates
 * and name to the external map helper.
 */
using ALNEVEX.Core.Database.Entities;
using ALNEVEX.Extensions;
using ALNEVEX.Mvvm;
using System.Windows.Input;
using ALNEVEX.Helpers;
using Xamarin.Forms;

namespace ALNEVEX.ViewModels.Offices
{
    public class OfficesMapViewModel : ViewModel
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
                // Office must be non-null, as UpdateFromOffice dereferences it at once; each
                // assignment overwrites all five copied values.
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

        double _lat;
        /// <summary>
        /// Latitude of the office.
        /// </summary>
        public double Lat
        {
            get { return _lat; }
            set { SetProperty(ref _lat, value); }
        }

        double _long;
        /// <summary>
        /// Longitude of the office.
        /// </summary>
        public double Long
        {
            get { return _long; }
            set { SetProperty(ref _long, value); }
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

        public OfficesMapViewModel()
        {
        }

        private void UpdateFromOffice()
        {
            Name = Office.LongName;
            Lat = Office.Latitude;
            Long = Office.Longitude;
            Street = Office.Street;
            // Joins zip and city with one space, in the same form as the details page.
            ZipCity = Office.Zip + " " + Office.City;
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
                           // Reads straight from the entity rather than from Lat, Long and Name,
                           // so Office must have been set before the command runs.
                           MapHelper.ShowLocationInExternalMap(Office.Latitude, Office.Longitude, Office.LongName);
                       }));
            }
        }

        #endregion
    }
}
