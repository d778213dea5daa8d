/*
 * Describes one office record as it arrives in the JSON list, with DataMember names mapping the
 * feed's keys onto readable property names. Coordinates arrive as strings. The string properties
 * parse them into the Latitude and Longitude doubles on set and format them back on get, so code
 * can work with the doubles directly.
 */
using System.Globalization;
using System.Runtime.Serialization;

namespace ALNEVEX.Core.Services.Offices.Models
{
    [DataContract()]
    public class Office
    {
        [DataMember(Name = "DisTyp")]
        public string Type { get; set; }

        /// <summary>
        /// The DisId key fills ShortLabel, while Id is filled from the DisKz key.
        /// </summary>
        [DataMember(Name = "DisId")]
        public string ShortLabel { get; set; }

        [DataMember(Name = "DisKz")]
        public string Id { get; set; }

        [DataMember(Name = "DisNameLang")]
        public string LongName { get; set; }

        [DataMember(Name = "DisBld")]
        public string State { get; set; }

        [DataMember(Name = "DisPlz")]
        public string Zip { get; set; }

        [DataMember(Name = "DisOrt")]
        public string City { get; set; }

        [DataMember(Name = "DisStrasse")]
        public string Street { get; set; }

        [DataMember(Name = "DiSTelvw")]
        public string AreaCode { get; set; }

        [DataMember(Name = "DisTel")]
        public string Phone { get; set; }

        [DataMember(Name = "DisFax")]
        public string Fax { get; set; }

        [DataMember(Name = "DisBlz")]
        public string BankCode { get; set; }

        [DataMember(Name = "DisBankbez")]
        public string BankName { get; set; }

        [DataMember(Name = "DisGiro")]
        public string Giro { get; set; }

        [DataMember(Name = "DisBic")]
        public string Bic { get; set; }

        [DataMember(Name = "DisIban")]
        public string Iban { get; set; }

        [DataMember(Name = "DisDVR")]
        public string Dvr { get; set; }

        [DataMember(Name = "DisOeffnung")]
        public string OpeningHours { get; set; }

        [DataMember(Name = "DisFotoUrl")]
        public string ImageUrl { get; set; }

        /// <summary>
        /// The setter parses with the invariant culture, so "48.2085" sets Latitude to 48.2085; a
        /// null or unparsable value leaves Latitude unchanged, which is 0 on a fresh object.
        /// </summary>
        [DataMember(Name = "DisLatitude")]
        public string LatitudeString {
			get { return Latitude.ToString(CultureInfo.InvariantCulture); }
            set { 
                double result;

                if (double.TryParse(value, NumberStyles.Any, CultureInfo.InvariantCulture, out result)) {
                    Latitude = result;
                }
            }
        }

        /// <summary>
        /// Follows the same rule as LatitudeString: an invariant-culture parse, and a failed parse
        /// keeps the previous Longitude.
        /// </summary>
        [DataMember(Name = "DisLongitude")]
        public string LongitudeString {
			get { return Longitude.ToString(CultureInfo.InvariantCulture); }
            set { 
				double result;

				if (double.TryParse(value, NumberStyles.Any, CultureInfo.InvariantCulture, out result)) {
                    Longitude = result;
                }
            }
        }

        public double Latitude { get; set; }

        public double Longitude { get; set; }
    }
}
