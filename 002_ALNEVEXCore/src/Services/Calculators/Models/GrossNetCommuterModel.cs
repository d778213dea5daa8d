/*
 * Carries the commuter part of a gross/net request and is nested in GrossNetParameters under
 * "pendlerinfo". DataContract attributes map each property to a fixed JSON key.
 */
using System.Runtime.Serialization;

namespace ALNEVEX.Core.Services.Calculators.Models
{
    [DataContract]
    public class GrossNetCommuterModel
    {
        [DataMember(Name = "pendlerpauschale")]
        public CommuterAllowance CommuterAllowance { get; set; }

        [DataMember(Name = "pendlereuro")]
        public CommuterMonthFrequency CommuterMonthFrequency { get; set; }

        [DataMember(Name = "pendlerkm")]
        public double CommuterKm { get; set; }

        [DataMember(Name = "oeffizumutbar")]
        public bool CommuterNoPublicTransport { get; set; }

    }
}
