/*
 * Shows the family bonus savings as a single row titled Ersparnis, with the monthly and yearly
 * amounts from the inherited GrossNetResult and a spoken description of both. Items is replaced
 * with a new one-row collection on each update.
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
    public class GrossNetCalculatorFamilyBonusViewModel : GrossNetCalculatorResultViewModel
    {
        public string Header => "Familienbonus +";

        /// <summary>
        /// Rebuilds the list from scratch each time it runs.
        /// </summary>
        protected override void UpdateFromResult()
        {
            IList<IncomeComponentListItem> items = new List<IncomeComponentListItem>();

            AddGroupListItem(items, i => i.FamilyBonus, "Ersparnis");

            Items = new ObservableCollection<IncomeComponentListItem>(items);
        }

        /// <summary>
        /// Both amounts come straight from GrossNetResult, so the row always shows the current
        /// result's family bonus savings.
        /// </summary>
        private void AddGroupListItem(IList<IncomeComponentListItem> items, Func<Income, double> valueProvider, string title)
        {
            IncomeComponentListItem item = new IncomeComponentListItem
            {
                Title = title,
                FamilyBonusSavingsMonthlyName = LocalizationResources.TimeFrame_Monthly,
                FamilyBonusSavingsYearlyName = LocalizationResources.TimeFrame_Yearly,
                FamilyBonusSavingsMonthlyValue = GrossNetResult.FamilyBonusSavingsMonthly,
                FamilyBonusSavingsYearlyValue = GrossNetResult.FamilyBonusSavingsYearly,
            };
            item.AccessibilityDescription = CreateAccessibilityDescription(item);
            items.Add(item);
        }

        /// <summary>
        /// Reads the title, then the monthly and yearly localized names, each followed by its euro
        /// amount rounded to two decimals.
        /// </summary>
        private string CreateAccessibilityDescription(IncomeComponentListItem item)
        {
            return String.Format("{0}: {1}: € {2: 0.00}, {3}: € {4: 0.00}",
                item.Title,
                item.FamilyBonusSavingsMonthlyName,
                item.FamilyBonusSavingsMonthlyValue,
                item.FamilyBonusSavingsYearlyName,
                item.FamilyBonusSavingsYearlyValue);
        }
    }
}
