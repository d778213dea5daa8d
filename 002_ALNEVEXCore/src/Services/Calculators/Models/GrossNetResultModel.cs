/*
 * Holds a gross/net result as a DataContract. It contains one item model per payment column,
 * family bonus and savings amounts, and commuter amounts, plus one gross figure that the private
 * "brutto" member spreads across an Income.
 */
using System.Runtime.Serialization;

namespace ALNEVEX.Core.Services.Calculators.Models
{
    [DataContract]
    public class GrossNetResultModel
    {
        private Income _employeeGross;

        [DataMember(Name = "ersparfabo")]
        public double FamilyBonusSavingsMonthly { get; set; }

        [DataMember(Name = "ersparfabojahr")]
        public double FamilyBonusSavingsYearly { get; set; }

        [DataMember(Name = "kinderbonus")]
        public double KidsBonus { get; set; }

        [DataMember(Name = "steuerent2020monat")]
        public double SparReform { get; set; }

        [DataMember(Name = "steuerent2020")]
        public double SparReformJahr { get; set; }

        [DataMember(Name = "sparnegativejahr")]
        public double SparNegativeJahr { get; set; }

        [DataMember(Name = "sparsum")]
        public double SparSum { get; set; }

        [DataMember(Name = "sparsumjahr")]
        public double SparSumJahr { get; set; }

        /// <summary>
        /// This member is private but still serialized because it carries DataMember. The setter
        /// copies one gross into Monthly, Vacation and Christmas and sets Yearly to 14 times it;
        /// for example, 2500 gives 35000. The getter returns Monthly only.
        /// </summary>
        [DataMember(Name = "brutto")]
        double EmployeeGrossMonthly
        {
            get { return EmployeeGross.Monthly; }
            set
            {
                EmployeeGross.Monthly = value;
                EmployeeGross.Vacation = value;
                EmployeeGross.Christmas = value;
                EmployeeGross.Yearly = value * 14;
            }
        }

        [DataMember(Name = "normal")]
        public GrossNetResultItemModel Monthly { get; set; }
        [DataMember(Name = "szbezug13")]
        public GrossNetResultItemModelSz1 Vacation { get; set; }
        [DataMember(Name = "szbezug14")]
        public GrossNetResultItemModelSz2 Christmas { get; set; }

        [DataMember(Name = "jahrsum")]
        public GrossNetResultItemModelJahr YearlySum { get; set; }

        [DataMember(Name = "pendlerpauschale")]
        public double CommuterAllowance { get; set; }
        [DataMember(Name = "pendlereuro")]
        public double CommuterEuro { get; set; }

        /// <summary>
        /// Creates the Income on first read, so the "brutto" setter works even when deserialization
        /// never assigned the field. Assigning null makes the next read create a fresh, zeroed
        /// Income.
        /// </summary>
        public Income EmployeeGross { get { return _employeeGross ?? (_employeeGross = new Income()); } set { _employeeGross = value; } }

    }
}
