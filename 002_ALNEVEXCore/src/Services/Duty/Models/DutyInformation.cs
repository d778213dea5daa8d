/*
 * Carries display text and contact details as plain strings: title, headline, name, postal
 * address, phone, email and extra text.
 */
namespace ALNEVEX.Core.Services.Duty.Models
{
    public class DutyInformation
    {
        public string Title { get; set; }
        public string Headline { get; set; }
        public string Name { get; set; }
        public string Street { get; set; }
        public string Zip { get; set; }
        public string City { get; set; }
        public string Phone { get; set; }
        public string EMail { get; set; }
        public string AdditionalText { get; set; }
    }
}
