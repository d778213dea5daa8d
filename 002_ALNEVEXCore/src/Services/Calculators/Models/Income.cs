/*
 * Holds gross amounts per period and computes nothing itself. Yearly is whatever was set, as with
 * GrossNetResultModel's "brutto" setter, which stores 14 times the monthly value.
 */
using System.Runtime.Serialization;

namespace ALNEVEX.Core.Services.Calculators.Models
{
    [DataContract]
    public class Income
    {
        [DataMember(Name = "Monat")]
        public double Monthly { get; set; }

        [DataMember(Name = "Urlaubszuschuss")]
        public double Vacation { get; set; }

        [DataMember(Name = "Weihnachtsgeld")]
        public double Christmas { get; set; }

        [DataMember(Name = "Jahr")]
        public double Yearly { get; set; }

        [DataMember(Name = "FamilienBonus")]
        public double FamilyBonus { get; set; }
    }
}
