using SQLite;

namespace ALNEVEX.Core.Database.Entities
{
	/// <summary>
	/// The customs information office; the importer keeps one row under a fixed Id.
	/// </summary>
	public class DutyInformationOfficeEntity
	{
		[PrimaryKey]
		public int Id { get; set; }
		public string Name { get; set; }
		public string Street { get; set; }
		public string Zip { get; set; }
		public string City { get; set; }
		public string Phone { get; set; }
		public string Email { get; set; }
	}
}
