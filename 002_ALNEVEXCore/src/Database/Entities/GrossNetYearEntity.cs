using SQLite;

namespace ALNEVEX.Core.Database.Entities
{
	/// <summary>
	/// A calculator year; the importer matches rows by ServiceId and keeps the service's Order.
	/// </summary>
	public class GrossNetYearEntity
	{
		[PrimaryKey]
		public string ServiceId { get; set; }
		public string Name { get; set; }
		public bool HasCommuterAllowance { get; set; }
		public bool HasFamilyBonusChildAllowance { get; set; }
		public bool HasFamilyBonus { get; set; }
		public int Order { get; set; }
	}
}
