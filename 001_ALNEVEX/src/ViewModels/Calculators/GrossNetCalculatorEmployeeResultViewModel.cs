/*
 * Builds the employee side of a gross-to-net result as list rows from the inherited
 * GrossNetResult. UpdateFromResult adds four rows in fixed order: monthly, yearly, 13th and 14th
 * payment. Each row carries gross, social insurance, wage tax and net amounts. It then appends a
 * savings block when yearly savings are positive: a header, optional rows for family bonus, reform
 * savings and kids bonus, and always a bold total. Each row gets a spoken description, and Items
 * is replaced with a new collection once all rows exist.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using ALNEVEX.Core.Services.Calculators.Models;
using ALNEVEX.Models;
using ALNEVEX.Resources.Localization;
using Xamarin.Forms;

namespace ALNEVEX.ViewModels.Calculators
{
	/// <summary>
	/// For displaying Netto calculation result in a listview.
	/// </summary>
	public class GrossNetCalculatorEmployeeResultViewModel : GrossNetCalculatorResultViewModel
	{
		/// <summary>
		/// Row titles shared by the monthly, 13th and 14th rows.
		/// </summary>
		private const string DEFAULT_TITLE = "Monatlicher Bezug";
		private const string THIRTEEN_SALARY_TITLE = "13. Bezug";
		private const string FOURTEEN_SALARY_TITLE = "14. Bezug";

		public string Header => "Dienstnehmer";

		protected override void UpdateFromResult()
		{
			IList<IncomeComponentListItem> items = new List<IncomeComponentListItem>();

			this.AddGroupListItem(items, GrossNetResult.EmployeeGross.Monthly, GrossNetResult.Monthly, DEFAULT_TITLE, GrossNetResult.FamilyBonusSavingsMonthly);
			this.AddGroupListItem(items, GrossNetResult.EmployeeGross.Yearly, GrossNetResult.YearlySum, "Jahresbezug",GrossNetResult.FamilyBonusSavingsYearly);
			// Special payments pass 0 as family bonus, so only the monthly and yearly rows can
			// show family bonus savings.
			this.AddGroupListItem(items, GrossNetResult.EmployeeGross.Vacation, GrossNetResult.Vacation, THIRTEEN_SALARY_TITLE,0);
			this.AddGroupListItem(items, GrossNetResult.EmployeeGross.Christmas, GrossNetResult.Christmas, FOURTEEN_SALARY_TITLE,0);

			this.AddNewSavingsItem(items);

			// The whole list is replaced rather than edited, so bindings see one change after all
			// rows are built.
			this.Items = new ObservableCollection<IncomeComponentListItem>(items);
		}

		private void AddNewSavingsItem(IList<IncomeComponentListItem> items)
		{
			// The whole savings block hinges on the yearly total: at 0 or below, no header, detail
			// or total rows are added, even if single parts are positive.
			if (GrossNetResult.SparSumJahr > 0)
			{
				// The header row shows only the savings title; every amount flag is off.
				IncomeComponentListItem proofOfSavingHeaderElement = new IncomeComponentListItem
				{
					Title = "",
					NewSavings_Title = LocalizationResources.NewSavings_Title,
					ShowFamilyBonusSavings = false,
					ShowBonusSavings = false,
					ShowSavings = false,
					ShowNewSavingsTitle = true,
					IsGrossNetElement = false,
					TextColor = "#74a7d6",
					BgColorStart = "#FFFFFF",
					BgColorEnd = "#FFFFFF",
					SumFontAttribute = FontAttributes.None,
				};
				proofOfSavingHeaderElement.AccessibilityDescription = this.CreateAccessibilityFamilyBonusDescription(proofOfSavingHeaderElement);

				items.Add(proofOfSavingHeaderElement);

				// Each detail row below is added on its own condition, so any subset can appear
				// between header and total.
				if (GrossNetResult.FamilyBonusSavingsMonthly > 0)
				{
					// Savings rows reuse the gross and social insurance slots for the monthly and
					// yearly amounts, labelled by the time frame names.
					IncomeComponentListItem proofOfSavingFamilyElement = new IncomeComponentListItem
					{
						Title = "",
						GrossName = LocalizationResources.TimeFrame_Monthly,
						SocialInsuranceName = LocalizationResources.TimeFrame_Yearly,
						GrossValue = GrossNetResult.FamilyBonusSavingsMonthly,
						SocialInsuranceValue = GrossNetResult.FamilyBonusSavingsYearly,
						NewSavings_Subtitle = LocalizationResources.FamilyBonusSavings,
						ShowFamilyBonusSavings = false,
						ShowBonusSavings = false,
						ShowSavings = true,
						ShowNewSavingsTitle = false,
						IsGrossNetElement = false,
						TextColor = "#74a7d6",
						BgColorStart = "#FFFFFF",
						BgColorEnd = "#FFFFFF",
						SumFontAttribute = FontAttributes.None,
					};

					proofOfSavingFamilyElement.AccessibilityDescription = this.CreateAccessibilityFamilyBonusDescription(proofOfSavingFamilyElement);
					items.Add(proofOfSavingFamilyElement);

				}

				if (GrossNetResult.SparReformJahr > 0)
				{
					IncomeComponentListItem proofOfSavingLowIncome = new IncomeComponentListItem
					{
						Title = "",
						GrossName = LocalizationResources.TimeFrame_Monthly,
						SocialInsuranceName = LocalizationResources.TimeFrame_Yearly,
						NewSavings_Subtitle = LocalizationResources.NewSavings_SubtitleOne,
						GrossValue = GrossNetResult.SparReform,
						SocialInsuranceValue = GrossNetResult.SparReformJahr,
						ShowFamilyBonusSavings = false,
						ShowBonusSavings = false,
						ShowSavings = true,
						ShowNewSavingsTitle = false,
						IsGrossNetElement = false,
						TextColor = "#74a7d6",
						BgColorStart = "#FFFFFF",
						BgColorEnd = "#FFFFFF",
						SumFontAttribute = FontAttributes.None,
					};

					proofOfSavingLowIncome.AccessibilityDescription = this.CreateAccessibilityFamilyBonusDescription(proofOfSavingLowIncome);
					items.Add(proofOfSavingLowIncome);
				}

				if (GrossNetResult.KidsBonus > 0)
				{
					// The kids bonus has only a yearly figure, so the monthly slot is set to 0.
					IncomeComponentListItem proofOfSavingKids = new IncomeComponentListItem
					{
						Title = "",
						GrossName = LocalizationResources.TimeFrame_Monthly,
						SocialInsuranceName = LocalizationResources.TimeFrame_Yearly,
						NewSavings_Title = LocalizationResources.NewSavings_Title,
						NewSavings_Subtitle = LocalizationResources.KidsSavings,
						GrossValue = 0.0,
						SocialInsuranceValue = GrossNetResult.KidsBonus,
						ShowFamilyBonusSavings = false,
						ShowBonusSavings = false,
						ShowSavings = true,
						ShowNewSavingsTitle = false,
						IsGrossNetElement = false,
						TextColor = "#74a7d6",
						BgColorStart = "#FFFFFF",
						BgColorEnd = "#FFFFFF",
						SumFontAttribute = FontAttributes.None,
					};

					proofOfSavingKids.AccessibilityDescription = this.CreateAccessibilityFamilyBonusDescription(proofOfSavingKids);
					items.Add(proofOfSavingKids);
				}

				// Always added when the block exists and the only bold row; it carries SparSum as
				// the monthly amount and SparSumJahr as the yearly one.
				IncomeComponentListItem proofOfSavingSum = new IncomeComponentListItem
				{
					Title = "",
					GrossName = LocalizationResources.TimeFrame_Monthly,
					SocialInsuranceName = LocalizationResources.TimeFrame_Yearly,
					NewSavings_Title = LocalizationResources.NewSavings_Title,
					NewSavings_Subtitle = LocalizationResources.NewSavings_SubtitleTwo,
					GrossValue = GrossNetResult.SparSum,
					SocialInsuranceValue = GrossNetResult.SparSumJahr,
					ShowFamilyBonusSavings = false,
					ShowBonusSavings = false,
					ShowSavings = true,
					ShowNewSavingsTitle = false,
					IsGrossNetElement = false,
					TextColor = "#74a7d6",
					BgColorStart = "#FFFFFF",
					BgColorEnd = "#FFFFFF",
					SumFontAttribute = FontAttributes.Bold,
				};
				proofOfSavingSum.AccessibilityDescription = this.CreateAccessibilityFamilyBonusDescription(proofOfSavingSum);
				items.Add(proofOfSavingSum);
			}
		}

		/// <summary>
		/// Spoken text from the title and the family bonus savings names and values; the format '
		/// 0.00' rounds to two decimals with a leading space.
		/// </summary>
		private string CreateAccessibilityFamilyBonusDescription(IncomeComponentListItem item)
		{
			return $"{item.Title}: {item.FamilyBonusSavingsMonthlyName}: € {item.FamilyBonusSavingsMonthlyValue: 0.00}, {item.FamilyBonusSavingsYearlyName}: € {item.FamilyBonusSavingsYearlyValue: 0.00}";
		}

		/// <summary>
		/// Builds one gross-to-net row: employee gross from the Income figure, the other three
		/// amounts from the period's result item. A positive family bonus, e.g. 125, turns on its
		/// display.
		/// </summary>
		private void AddGroupListItem(IList<IncomeComponentListItem> items, double employeeGross, GrossNetResultItemModel resultItem, string title, double familyBonus)
		{
			IncomeComponentListItem item = new IncomeComponentListItem
			{
				Title = title,
				GrossName = LocalizationResources.GrossNetGross,
				GrossValue = employeeGross,
				SocialInsuranceName = LocalizationResources.GrossNetInsurance,
				SocialInsuranceValue = resultItem.EmployeeSocialInsurance,
				TaxName = LocalizationResources.GrossNetTax,
				TaxValue = resultItem.EmployeeWageTax,
				NetName = LocalizationResources.GrossNetNet,
				NetValue = resultItem.EmployeeNet,
				ShowFamilyBonusSavings = familyBonus > 0,
				ShowBonusSavings = true,
				IsGrossNetElement = true,
				TextColor = "#003253",
				BgColorStart = "#FFFFFF",
				BgColorEnd = "#f5f7f8",
				SumFontAttribute = FontAttributes.None
			};
			// The description is built after all fields are set, since it reads them back from the
			// item.
			item.AccessibilityDescription = CreateAccessibilityDescription(item);
			items.Add(item);
		}

		/// <summary>
		/// Reads the title plus four name and amount pairs in the order gross, insurance, tax, net.
		/// </summary>
		private string CreateAccessibilityDescription(IncomeComponentListItem item)
		{
			return $"{item.Title}: {item.GrossName}: € {item.GrossValue: 0.00}, {item.SocialInsuranceName}: € {item.SocialInsuranceValue: 0.00}, {item.TaxName}: € {item.TaxValue: 0.00}, {item.NetName}: € {item.NetValue: 0.00}";
		}
	}
}
