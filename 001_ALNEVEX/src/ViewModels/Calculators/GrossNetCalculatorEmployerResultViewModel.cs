/*
 * Builds the employer side of a gross-to-net result. For each period it shows the employer's
 * contributions and their sum, plus the full cost of the employee, computed as employee gross plus
 * employer sum. Rows appear monthly, yearly, 13th and 14th payment, each with a spoken
 * description, and Items is replaced by a new collection once built.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using ALNEVEX.Core.Services.Calculators.Models;
using ALNEVEX.Models;
using ALNEVEX.Mvvm;
using ALNEVEX.Resources.Localization;
using Xamarin.Forms;

namespace ALNEVEX.ViewModels.Calculators
{
    /// <summary>
    /// For displaying Netto calculation result in a listview.
    /// </summary>
    public class GrossNetCalculatorEmployerResultViewModel : GrossNetCalculatorResultViewModel
    {
        /// <summary>
        /// Same period titles as the employee view.
        /// </summary>
        private const string DEFAULT_TITLE = "Monatlicher Bezug";
        private const string THIRTEEN_SALARY_TITLE = "13. Bezug";
        private const string FOURTEEN_SALARY_TITLE = "14. Bezug";

        public string Header => "Dienstgeber";

        protected override void UpdateFromResult()
        {
            // Rows collect in a plain list first and go to Items in one step.
            IList<IncomeComponentListItem> items = new List<IncomeComponentListItem>();

            //Expenses Result

            Income fullExpenses = new Income();

            // Full cost per period adds the employee gross to the employer's own charges: gross
            // 3000 and employer sum 900 give 3900.
            fullExpenses.Monthly = GrossNetResult.EmployeeGross.Monthly + GrossNetResult.Monthly.EmployerSum;
            fullExpenses.Vacation = GrossNetResult.EmployeeGross.Vacation + GrossNetResult.Vacation.EmployerSum;
            fullExpenses.Christmas = GrossNetResult.EmployeeGross.Christmas + GrossNetResult.Christmas.EmployerSum;
            fullExpenses.Yearly = GrossNetResult.EmployeeGross.Yearly + GrossNetResult.YearlySum.EmployerSum;

            // Rows follow display order, so yearly comes second even though it was computed last.
            this.AddGroupListItem(items, GrossNetResult.Monthly, fullExpenses.Monthly, DEFAULT_TITLE);
            this.AddGroupListItem(items, GrossNetResult.YearlySum, fullExpenses.Yearly, "Jahresbezug");
            this.AddGroupListItem(items, GrossNetResult.Vacation, fullExpenses.Vacation, THIRTEEN_SALARY_TITLE);
            this.AddGroupListItem(items, GrossNetResult.Christmas, fullExpenses.Christmas, FOURTEEN_SALARY_TITLE);

            this.Items = new ObservableCollection<IncomeComponentListItem>(items);
        }

        /// <summary>
        /// Maps one period's employer breakdown onto a row; colors and display flags keep the
        /// item's defaults, unlike the employee rows.
        /// </summary>
        private void AddGroupListItem(IList<IncomeComponentListItem> items, GrossNetResultItemModel resultItem, double fullExpenses, string title)
        {
            IncomeComponentListItem item = new IncomeComponentListItem
            {
                Title = title,
                EmployerSocialInsuranceName = LocalizationResources.GrossNetInsurance,
                EmployerSocialInsuranceValue = resultItem.EmployerSocialInsurance,
                ContributionName = LocalizationResources.GrossNetContribution,
                ContributionValue = resultItem.EmployerContribution,
                ContributionAdditionName = LocalizationResources.GrossNetContributionAddition,
                ContributionAdditionValue = resultItem.EmployerContributionAddition,
                MunicipalTaxName = LocalizationResources.GrossNetMunicipalTax,
                MunicipalTaxValue = resultItem.EmployerMunicipalTax,
                PensionPlanName = LocalizationResources.GrossNetPensionPlan,
                PensionPlanValue = resultItem.EmployerPensionPlan,
                EmployerSumName = LocalizationResources.GrossNetSum,
                EmployerSumValue = resultItem.EmployerSum,
                EmployerFullExpensesName = LocalizationResources.GrossNetFullExpenses,
                EmployerFullExpensesValue = fullExpenses
            };

            // Built after every field is set because it reads them back from the item.
            item.AccessibilityDescription = CreateAccessibilityDescription(item);


            items.Add(item);
        }

        /// <summary>
        /// Fifteen arguments fill placeholders 0 to 14: the title, then seven name and amount
        /// pairs, each amount rounded to two decimals.
        /// </summary>
        private string CreateAccessibilityDescription(IncomeComponentListItem item)
        {
            return String.Format("{0}: {1}: € {2: 0.00}, {3}: € {4: 0.00}, {5}: € {6: 0.00}, {7}: € {8: 0.00}, {9}: € {10: 0.00},{11}: € {12: 0.00},{13}: € {14: 0.00}",
                item.Title,
                item.EmployerSocialInsuranceName,
                item.EmployerSocialInsuranceValue,
                item.ContributionName,
                item.ContributionValue,
                item.ContributionAdditionName,
                item.ContributionAdditionValue,
                item.MunicipalTaxName,
                item.MunicipalTaxValue,
                item.PensionPlanName,
                item.PensionPlanValue,
                item.EmployerSumName,
                item.EmployerSumValue,
                item.EmployerFullExpensesName,
                item.EmployerFullExpensesValue);
        }
    }
}
