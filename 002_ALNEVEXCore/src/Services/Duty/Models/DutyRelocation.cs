/*
 * Holds a pair of HTML contents, one under Eu and one under NonEu.
 */
namespace ALNEVEX.Core.Services.Duty.Models
{
    public class DutyRelocation
    {
        public DutyHtmlContent Eu
        {
            get;
            set;
        }

        public DutyHtmlContent NonEu
        {
            get;
            set;
        }
    }
}
