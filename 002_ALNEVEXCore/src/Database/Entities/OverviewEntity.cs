using SQLite;

namespace ALNEVEX.Core.Database.Entities
{
	/// <summary>
	/// An overview text; the importer matches rows by OverviewName.
	/// </summary>
	public class OverviewEntity
	{
		[PrimaryKey]
		public string OverviewName { get; set; }
		public string OverviewValue { get; set; }
		public bool ShowOverview { get; set; }
	}
}
