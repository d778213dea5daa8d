using System.Windows.Input;
using ALNEVEX.Core.Queries.Duty;
using ALNEVEX.Extensions;
using ALNEVEX.Helpers;
using ALNEVEX.Mvvm;
using XLabs.Ioc;
using Xamarin.Forms;
using System.Threading.Tasks;

namespace ALNEVEX.ViewModels.Duty
{
    /// <summary>
    /// Shows the duty information office and all its details.
    /// </summary>
    public class DutyInformationOfficeViewModel : ViewModel
    {
        /// <summary>
        /// Title for this view model.
        /// </summary>
        public string Title
        {
            get { return "Zollauskunft"; }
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

        string _email;
        /// <summary>
        /// Email address of this office.
        /// </summary>
        public string Email
        {
            get { return _email; }
            set { SetProperty(ref _email, value); }
        }

        string _addressIcon;
        /// <summary>
        /// Short icon description for the office address.
        /// </summary>
        public string AddressIcon
        {
            get { return _addressIcon; }
            set { SetProperty(ref _addressIcon, value); }
        }

        string _phoneIcon;
        /// <summary>
        /// Short icon description for the phone number.
        /// </summary>
        public string PhoneIcon
        {
            get { return _phoneIcon; }
            set { SetProperty(ref _phoneIcon, value); }
        }

        string _emailIcon;
        /// <summary>
        /// Short icon description for the email address.
        /// </summary>
        public string EmailIcon
        {
            get { return _emailIcon; }
            set { SetProperty(ref _emailIcon, value); }
        }

        public DutyInformationOfficeViewModel()
        {
            // Update is started without being awaited, so the properties fill in after
            // construction, and an exception from the query is not observed here.
            Update();
        }

        private async Task Update()
        {
            var queries = Resolver.Resolve<IDutyInformationQueries>();
            var dutyInformationOffice = await queries.GetInformationOffice();

            Name = dutyInformationOffice.Name;
            Street = dutyInformationOffice.Street;
            // Joins zip and city with a single space; a null part becomes empty, leaving a leading
            // or trailing space.
            ZipCity = dutyInformationOffice.Zip + " " + dutyInformationOffice.City;
            Phone = dutyInformationOffice.Phone;
            Email = dutyInformationOffice.Email;
        }

        #region Commands

        protected ICommand _makeCallCommand;
        public ICommand MakeCallCommand
        {
            get
            {
                // lazy initialization
                return _makeCallCommand ??
                       (_makeCallCommand = new Command(() =>
                       {
                           // Dials the number loaded from the query; before the load finishes
                           // Phone is still null.
                           PhoneHelper.DialNumber(Phone);
                       }));
            }
        }

        protected ICommand _writeMailCommand;
        public ICommand WriteMailCommand
        {
            get
            {
                // lazy initialization
                return _writeMailCommand ??
                       (_writeMailCommand = new Command(() =>
                       {
                           // Opens the mail composer with the loaded address, which is null until
                           // the query completes.
                           EmailHelper.ShowComposer(Email);
                       }));
            }
        }

        #endregion
    }
}
