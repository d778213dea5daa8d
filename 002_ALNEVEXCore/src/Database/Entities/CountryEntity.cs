using ALNEVEX.Core.Services.Duty.Models;
using SQLite;

namespace ALNEVEX.Core.Database.Entities
{
	/// <summary>
	/// A stored country with its rule for each duty category; the importer matches rows by Code.
	/// </summary>
	public class CountryEntity
	{
		[PrimaryKey]
		public string Code { get; set; }
		public string Name { get; set; }
		public string Eu { get; set; }
		public CountryHTMLType Tobacco { get; set; }
		public CountryHTMLType Alcohol { get; set; }
		public CountryHTMLType Medication { get; set; }
		public CountryHTMLType Dogs_petcats { get; set; }
		public CountryHTMLType Birds { get; set; }
		public CountryHTMLType Other_pets { get; set; }
		public CountryHTMLType Feedstuff { get; set; }
		public CountryHTMLType Meat { get; set; }
		public CountryHTMLType Fruits { get; set; }
		public CountryHTMLType Vegetables { get; set; }
		public CountryHTMLType Species_protection { get; set; }
		public CountryHTMLType Pyro { get; set; }
		public CountryHTMLType Weapons { get; set; }
		public CountryHTMLType Forgery { get; set; }
		public CountryHTMLType Cash { get; set; }
		public CountryHTMLType Dutyfree_frontier { get; set; }

		/// <summary>
		/// The rule for a duty category key; the keys are the country feed's names. An unknown key
		/// gives NonEu.
		/// </summary>
		public CountryHTMLType GetHtmlTypeForCategoryKey(string categoryKey)
		{
			switch (categoryKey)
			{
				case "rauchwaren": return Tobacco;
				case "alkohol": return Alcohol;
				case "medikamente": return Medication;
				case "hunde_hauskatzen": return Dogs_petcats;
				case "voegel": return Birds;
				case "andere_heimtiere": return Other_pets;
				case "futtermittel": return Feedstuff;
				case "fleisch": return Meat;
				case "obst": return Fruits;
				case "pflanzen": return Vegetables;
				case "artengesch": return Species_protection;
				case "pyro": return Pyro;
				case "waffen": return Weapons;
				case "faelschungen": return Forgery;
				case "bargeld": return Cash;
				case "zollfreigrenze": return Dutyfree_frontier;
				default: return CountryHTMLType.NonEu;
			}
		}
	}
}
