/*
 * Wraps a duty-limits entity for list display and passes its category name and icon through as
 * Name and Icon on every read, so later entity changes show up.
 */
using ALNEVEX.Core.Database.Entities;

namespace ALNEVEX.Models
{
    public class DutyLimitsListItem
    {
        public DutyLimitsEntity DutyLimits { get; private set; }

        public string Name 
        { 
            get 
            {
                return DutyLimits.CategoryName;
            }
        }

        public string Icon
        {
            get 
            {
                return DutyLimits.CategoryIcon;
            }
        }

        public DutyLimitsListItem(DutyLimitsEntity limits)
        {
            DutyLimits = limits;
        }
    }
}
