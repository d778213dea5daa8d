/*
 * Holds the input of one gross/net calculation as a DataContract, with commuter and child details
 * nested in their own models. Only members marked DataMember take part in serialization.
 */
using System.Runtime.Serialization;

namespace ALNEVEX.Core.Services.Calculators.Models
{
    [DataContract]
    public class GrossNetParameters
    {

        [DataMember(Name = "jahr")]
        public int Year { get; set; }

        [DataMember(Name = "brutto")]
        public double Income { get; set; }

        /// <summary>
        /// This property has no DataMember attribute, so a DataContract serializer neither writes
        /// nor reads it. It must be set in code and stays null after deserialization otherwise.
        /// </summary>
        public IncomeType IncomeType { get; set; }

        [DataMember(Name = "zeitraum")]
        public TimeFrame TimeFrame { get; set; }

        [DataMember(Name = "sachbezug")]
        public double MaterialIncome { get; set; }

        [DataMember(Name = "freibetrag")]
        public double TaxFreeIncome { get; set; }

        [DataMember(Name = "svgruppe")]
        public JobType JobType { get; set; }

        [DataMember(Name = "avab")]
        public bool IsSingleIncome { get; set; }
        [DataMember(Name = "kinderanzahl")]
        public int NumberOfKids { get; set; }

        [DataMember(Name = "bundesland")]
        public Province Province { get; set; }

        [DataMember(Name = "pendlerinfo")]
        public GrossNetCommuterModel CommuterInfo { get; set; }

        [DataMember(Name = "mvk")]
        public bool HasPensionPlan { get; set; }

        /// <summary>
        /// Stays null unless the payload has the key or code sets it.
        /// </summary>
        [DataMember(Name = "fambonus_extra")]
        public GrossNetKidsItemModel FamilyBonusKids { get; set; }

        [DataMember(Name = "teilung")]
        public bool HasFamilyBonusSplit { get; set; }

        [DataMember(Name = "fb_childallowance")]
        public bool HasFamilyBonusChildAllowance { get; set; }

    }
}
