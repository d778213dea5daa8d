/*
 * Wraps a gross/net year entity for list display and forwards its name, service id and three
 * feature flags on every read.
 */
using ALNEVEX.Core.Database.Entities;

namespace ALNEVEX.Models
{
    public class GrossNetYearListItem
    {
        public GrossNetYearEntity Year { get; private set; }

        public string Name 
        { 
            get 
            {
                return Year.Name;
            }
        }

        /// <summary>
        /// Id is taken from the entity's ServiceId, so a lookup by Id uses the service's identifier
        /// rather than any local key.
        /// </summary>
        public string Id 
        { 
            get 
            {
                return Year.ServiceId;
            }
        }

        public bool HasCommuterAllowance
        {
            get 
            {
                return Year.HasCommuterAllowance;
            }
        }

        public bool HasFamilyBonus
        {
            get 
            {
                return Year.HasFamilyBonus;
            }
        }

        public bool HasFamilyBonusChildAllowance
        {
            get 
            {
                return Year.HasFamilyBonusChildAllowance;
            }
        }

        public GrossNetYearListItem(GrossNetYearEntity year)
        {
            Year = year;
        }
    }
}
