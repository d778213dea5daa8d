/*
 * Carries two child counts for the family bonus and is nested in GrossNetParameters under
 * "fambonus_extra". Nothing here checks them against NumberOfKids.
 */
using System.Runtime.Serialization;

namespace ALNEVEX.Core.Services.Calculators.Models
{
    [DataContract]
    public class GrossNetKidsItemModel
    {

        [DataMember(Name = "kiunter18")]
        public int FamilyBonusNumberOfKidsUnder18 { get; set; }
        [DataMember(Name = "kiab18")]
        public int FamilyBonusNumberOfKidsOver18 { get; set; }
    }
}
