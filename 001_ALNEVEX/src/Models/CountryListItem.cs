/*
 * Wraps a country entity for list display; the name, code and icon are read from the entity on
 * every access and never cached.
 */
using ALNEVEX.Core.Database.Entities;
using ALNEVEX.Extensions;

namespace ALNEVEX.Models
{
    public class CountryListItem
    {
        public CountryEntity Country { get; private set; }

        public string Name 
        { 
            get 
            {
                return Country.Name;
            }
        }

        public string Code 
        { 
            get 
            {
                return Country.Code;
            }
        }

        public string Icon
        {
            get 
            {
                return Country.Icon();
            }
        }

        /// <summary>
        /// There is no null check here, so a null entity fails only when a property is read.
        /// </summary>
        public CountryListItem(CountryEntity country)
        {
            Country = country;
        }
    }
}
