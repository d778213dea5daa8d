using System.Runtime.Serialization;
namespace ALNEVEX.Core.Services.Calculators.Models
{
    /// <summary>
    /// Employee and employer amounts for one regular monthly payment.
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
        [DataMember(Name = "dgabg")]
        public double EmployerSum { get; set; }

    }

    /// <summary>
    /// These members hide the base members, so a reference typed as the base class reads the base
    /// values, which stay zero when only the yearly keys are filled. The base members keep their
    /// own keys, so both key sets serialize.
    /// </summary>
    [DataContract]
    public class GrossNetResultItemModelJahr : GrossNetResultItemModel
    {
        [DataMember(Name = "svjahr")]
        public double EmployeeSocialInsurance { get; set; }
        [DataMember(Name = "lstjahr")]
        public double EmployeeWageTax { get; set; }
        [DataMember(Name = "nettojahr")]
        public double EmployeeNet { get; set; }
        [DataMember(Name = "dbjahr")]
        public double EmployerContribution { get; set; }
        [DataMember(Name = "dzjahr")]
        public double EmployerContributionAddition { get; set; }
        [DataMember(Name = "kostjahr")]
        public double EmployerMunicipalTax { get; set; }
        [DataMember(Name = "svdgjahr")]
        public double EmployerSocialInsurance { get; set; }
        [DataMember(Name = "mvkjahr")]
        public double EmployerPensionPlan { get; set; }
        [DataMember(Name = "dgabgjahr")]
        public double EmployerSum { get; set; }
    }

    /// <summary>
    /// Same hiding as the yearly type, for the first special payment keys.
    /// </summary>
    [DataContract]
    public class GrossNetResultItemModelSz1 : GrossNetResultItemModel
    {
        [DataMember(Name = "svsz1")]
        public double EmployeeSocialInsurance { get; set; }
        [DataMember(Name = "lstsz1")]
        public double EmployeeWageTax { get; set; }
        [DataMember(Name = "nettosz1")]
        public double EmployeeNet { get; set; }
        [DataMember(Name = "dbsz1")]
        public double EmployerContribution { get; set; }
        [DataMember(Name = "dzsz1")]
        public double EmployerContributionAddition { get; set; }
        [DataMember(Name = "kostsz1")]
        public double EmployerMunicipalTax { get; set; }
        [DataMember(Name = "svdgsz1")]
        public double EmployerSocialInsurance { get; set; }
        [DataMember(Name = "mvksz1")]
        public double EmployerPensionPlan { get; set; }
        [DataMember(Name = "dgabgsz1")]
        public double EmployerSum { get; set; }

    }
    /// <summary>
    /// Same hiding as the yearly type, for the second special payment keys.
    /// </summary>
    [DataContract]
    public class GrossNetResultItemModelSz2 : GrossNetResultItemModel
    {
        [DataMember(Name = "svsz2")]
        public double EmployeeSocialInsurance { get; set; }
        [DataMember(Name = "lstsz2")]
        public double EmployeeWageTax { get; set; }
        [DataMember(Name = "nettosz2")]
        public double EmployeeNet { get; set; }
        [DataMember(Name = "dbsz2")]
        public double EmployerContribution { get; set; }
        [DataMember(Name = "dzsz2")]
        public double EmployerContributionAddition { get; set; }
        [DataMember(Name = "kostsz2")]
        public double EmployerMunicipalTax { get; set; }
        [DataMember(Name = "svdgsz2")]
        public double EmployerSocialInsurance { get; set; }
        [DataMember(Name = "mvksz2")]
        public double EmployerPensionPlan { get; set; }
        [DataMember(Name = "dgabgsz2")]
        public double EmployerSum { get; set; }

    }
}
