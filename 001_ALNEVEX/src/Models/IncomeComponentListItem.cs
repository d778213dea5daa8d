/*
 * Flat, mutable row model for one income breakdown entry. Each Name/Value pair holds a label and
 * an amount for gross, deductions, net, employer costs or family bonus savings. The bool, color
 * and font members carry display state. Nothing is computed here, so callers must fill every pair
 * they want shown.
 */
using Xamarin.Forms;

namespace ALNEVEX.Models
{
    public class IncomeComponentListItem
    {
        public string AccessibilityDescription { get; set; }

        public string Title { get; set; }

        public string GrossName { get; set; }

        public double GrossValue { get; set; }

        public string SocialInsuranceName { get; set; }

        public double SocialInsuranceValue { get; set; }

        public string TaxName { get; set; }

        public double TaxValue { get; set; }

        public string NetName { get; set; }

        public double NetValue { get; set; }

        public string EmployerSocialInsuranceName { get; set; }

        public double EmployerSocialInsuranceValue { get; set; }

        public string ContributionName { get; set; }

        public double ContributionValue { get; set; }

        public string ContributionAdditionName { get; set; }

        public double ContributionAdditionValue { get; set; }

        public string MunicipalTaxName { get; set; }

        public double MunicipalTaxValue { get; set; }

        public string PensionPlanName { get; set; }

        public double PensionPlanValue { get; set; }

        public string EmployerSumName { get; set; }

        public double EmployerSumValue { get; set; }

        public string EmployerFullExpensesName { get; set; }

        public double EmployerFullExpensesValue { get; set; }

        /// <summary>
        /// The monthly and yearly family bonus savings each get their own label and amount, and
        /// nothing here derives one from the other.
        /// </summary>
        public string FamilyBonusSavingsMonthlyName { get; set; }

        public string FamilyBonusSavingsYearlyName { get; set; }

        public double FamilyBonusSavingsMonthlyValue { get; set; }

        public double FamilyBonusSavingsYearlyValue { get; set; }

        public bool ShowFamilyBonusSavings { get; set; }

        public bool ShowBonusSavings { get; set; }

        public bool ShowSavings { get; set; }

		public bool ShowNewSavingsTitle { get; set; }

        public bool IsGrossNetElement { get; set; }

        public bool IsSavingsSum { get; set; }

        /// <summary>
        /// Colors are held as plain strings, not Color values, so their format is whatever the
        /// binding converts.
        /// </summary>
        public string TextColor { get; set; }

        public string NewSavings_Title { get; set; }

        public string NewSavings_Subtitle { get; set; }

        public string BgColorStart { get; set; }

        public string BgColorEnd { get; set; }

        /// <summary>
        /// Unlike the string colors, the sum font uses the Xamarin.Forms FontAttributes enum, such
        /// as Bold.
        /// </summary>
        public FontAttributes SumFontAttribute { get; set; }
    }
}
