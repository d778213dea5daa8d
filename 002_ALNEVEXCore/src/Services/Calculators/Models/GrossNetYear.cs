/*
 * Describes one selectable calculation year: an identifier, a display name, and flags for whether
 * commuter allowance, family bonus child allowance and family bonus apply.
 */
using System.Runtime.Serialization;

namespace ALNEVEX.Core.Services.Calculators.Models
{
    [DataContract]
    public class GrossNetYear
    {
        [DataMember(Name = "id")]
        public string ServiceId { get; set; }

        [DataMember(Name = "name")]
        public string Name { get; set; }

        [DataMember(Name = "commuterallowance")]
        public bool HasCommuterAllowance { get; set; }

        [DataMember(Name = "fb_childallowance")]
        public bool HasFamilyBonusChildAllowance { get; set; }

        [DataMember(Name = "familybonus")]
        public bool HasFamilyBonus { get; set; }
    }
}
