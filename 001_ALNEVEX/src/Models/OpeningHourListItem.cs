/*
 * Row model that holds one opening-hours text for a list.
 */
using Xamarin.Forms;

namespace ALNEVEX.Models
{
    public class OpeningHourListItem
    {
        public string OpenHoursValue { get; set; }
    }
}
