/*
 * Maps one column of a gross/net result from JSON: employee deductions and net pay, employer
 * charges and their sum. One subclass exists for each suffixed key set: yearly, first special
 * payment and second special payment. Each subclass re-declares every base property under a
 * suffixed key and forwards both accessors to the base property. All four types therefore store
 * values in the same base properties, and code can read any of them as a GrossNetResultItemModel.
 */
using System.Runtime.Serialization;
namespace ALNEVEX.Core.Services.Calculators.Models
{
    /// <summary>
    /// This base type is read from the unsuffixed keys. Every value is a plain double passed
    /// through as received, and no member here is derived from another.
    /// </summary>
    [DataContract]
    public class GrossNetResultItemModel
    {
        [DataMember(Name = "sv")]
        public double EmployeeSocialInsurance { get; set; }
        [DataMember(Name = "lst")]
        public double EmployeeWageTax { get; set; }
        [DataMember(Name = "netto")]
        public double EmployeeNet { get; set; }
        [DataMember(Name = "db")]
        public double EmployerContribution { get; set; }
        [DataMember(Name = "dz")]
        public double EmployerContributionAddition { get; set; }
        [DataMember(Name = "kost")]
        public double EmployerMunicipalTax { get; set; }
        [DataMember(Name = "svdg")]
        public double EmployerSocialInsurance { get; set; }
        [DataMember(Name = "mvk")]
        public double EmployerPensionPlan { get; set; }
        /// <summary>
        /// Stored as received; it is not recomputed from the other employer amounts.
        /// </summary>
        [DataMember(Name = "dgabg")]
        public double EmployerSum { get; set; }

    }

    /// <summary>
    /// These members read the yearly keys into the base members, so a reference typed as the base
    /// class reads the same values.
    /// </summary>
    [DataContract]
    public class GrossNetResultItemModelJahr : GrossNetResultItemModel
    {
        /// <summary>
        /// These properties hide the base ones rather than override them, because the base members
        /// are not virtual. Code added to a derived accessor runs only when the object is used
        /// through the derived type, never through a GrossNetResultItemModel reference.
        /// </summary>
        [DataMember(Name = "svjahr")]
        public double EmployeeSocialInsurance { get => base.EmployeeSocialInsurance; set => base.EmployeeSocialInsurance = value; }
        [DataMember(Name = "lstjahr")]
        public double EmployeeWageTax { get => base.EmployeeWageTax; set => base.EmployeeWageTax = value; }
        [DataMember(Name = "nettojahr")]
        public double EmployeeNet { get => base.EmployeeNet; set => base.EmployeeNet = value; }
        [DataMember(Name = "dbjahr")]
        public double EmployerContribution { get => base.EmployerContribution; set => base.EmployerContribution = value; }
        [DataMember(Name = "dzjahr")]
        public double EmployerContributionAddition { get => base.EmployerContributionAddition; set => base.EmployerContributionAddition = value; }
        [DataMember(Name = "kostjahr")]
        public double EmployerMunicipalTax { get => base.EmployerMunicipalTax; set => base.EmployerMunicipalTax = value; }
        [DataMember(Name = "svdgjahr")]
        public double EmployerSocialInsurance { get => base.EmployerSocialInsurance; set => base.EmployerSocialInsurance = value; }
        [DataMember(Name = "mvkjahr")]
        public double EmployerPensionPlan { get => base.EmployerPensionPlan; set => base.EmployerPensionPlan = value; }
        /// <summary>
        /// The base class's own data members stay part of this contract. A serializer that honors
        /// both sets therefore sees two keys bound to one stored value, such as "dgabg" and
        /// "dgabgjahr". When serialized, both keys carry the same number.
        /// </summary>
        [DataMember(Name = "dgabgjahr")]
        public double EmployerSum { get => base.EmployerSum; set => base.EmployerSum = value; }
    }

    /// <summary>
    /// As the yearly type, for the first special payment keys.
    /// </summary>
    [DataContract]
    public class GrossNetResultItemModelSz1 : GrossNetResultItemModel
    {
        /// <summary>
        /// Uses the same forwarding as the yearly type, with "sz1" keys. A Vacation item filled
        /// from "svsz1" exposes that value through EmployeeSocialInsurance, just as a monthly item
        /// does for "sv".
        /// </summary>
        [DataMember(Name = "svsz1")]
        public double EmployeeSocialInsurance { get => base.EmployeeSocialInsurance; set => base.EmployeeSocialInsurance = value; }
        [DataMember(Name = "lstsz1")]
        public double EmployeeWageTax { get => base.EmployeeWageTax; set => base.EmployeeWageTax = value; }
        [DataMember(Name = "nettosz1")]
        public double EmployeeNet { get => base.EmployeeNet; set => base.EmployeeNet = value; }
        [DataMember(Name = "dbsz1")]
        public double EmployerContribution { get => base.EmployerContribution; set => base.EmployerContribution = value; }
        [DataMember(Name = "dzsz1")]
        public double EmployerContributionAddition { get => base.EmployerContributionAddition; set => base.EmployerContributionAddition = value; }
        [DataMember(Name = "kostsz1")]
        public double EmployerMunicipalTax { get => base.EmployerMunicipalTax; set => base.EmployerMunicipalTax = value; }
        [DataMember(Name = "svdgsz1")]
        public double EmployerSocialInsurance { get => base.EmployerSocialInsurance; set => base.EmployerSocialInsurance = value; }
        [DataMember(Name = "mvksz1")]
        public double EmployerPensionPlan { get => base.EmployerPensionPlan; set => base.EmployerPensionPlan = value; }
        [DataMember(Name = "dgabgsz1")]
        public double EmployerSum { get => base.EmployerSum; set => base.EmployerSum = value; }

    }
    /// <summary>
    /// As the yearly type, for the second special payment keys.
    /// </summary>
    [DataContract]
    public class GrossNetResultItemModelSz2 : GrossNetResultItemModel
    {
        /// <summary>
        /// Uses the same forwarding with "sz2" keys. Every base key has exactly one counterpart in
        /// each subclass, so a new base member needs a matching member in all three subclasses to
        /// keep the sets aligned.
        /// </summary>
        [DataMember(Name = "svsz2")]
        public double EmployeeSocialInsurance { get => base.EmployeeSocialInsurance; set => base.EmployeeSocialInsurance = value; }
        [DataMember(Name = "lstsz2")]
        public double EmployeeWageTax { get => base.EmployeeWageTax; set => base.EmployeeWageTax = value; }
        [DataMember(Name = "nettosz2")]
        public double EmployeeNet { get => base.EmployeeNet; set => base.EmployeeNet = value; }
        [DataMember(Name = "dbsz2")]
        public double EmployerContribution { get => base.EmployerContribution; set => base.EmployerContribution = value; }
        [DataMember(Name = "dzsz2")]
        public double EmployerContributionAddition { get => base.EmployerContributionAddition; set => base.EmployerContributionAddition = value; }
        [DataMember(Name = "kostsz2")]
        public double EmployerMunicipalTax { get => base.EmployerMunicipalTax; set => base.EmployerMunicipalTax = value; }
        [DataMember(Name = "svdgsz2")]
        public double EmployerSocialInsurance { get => base.EmployerSocialInsurance; set => base.EmployerSocialInsurance = value; }
        [DataMember(Name = "mvksz2")]
        public double EmployerPensionPlan { get => base.EmployerPensionPlan; set => base.EmployerPensionPlan = value; }
        [DataMember(Name = "dgabgsz2")]
        public double EmployerSum { get => base.EmployerSum; set => base.EmployerSum = value; }

    }
}
