/*
 * Holds one tax office per row, keyed by Id, with its address, bank and contact details as text
 * and its map position as two numbers.
 */
using SQLite;

namespace ALNEVEX.Core.Database.Entities
{
	/// <summary>
	/// A stored tax office; the importer matches rows by the service's Id.
	/// </summary>
	public class OfficeEntity
	{
		[PrimaryKey]
		public string Id { get; set; }
		public string Type { get; set; }
		public string ShortLabel { get; set; }
		public string LongName { get; set; }
		public string State { get; set; }
		public string Zip { get; set; }
		public string City { get; set; }
		public string Street { get; set; }
		public string AreaCode { get; set; }
		public string Phone { get; set; }
		public string Fax { get; set; }
		public string BankCode { get; set; }
		public string BankName { get; set; }
		public string Giro { get; set; }
		public string Bic { get; set; }
		public string Iban { get; set; }
		public string Dvr { get; set; }
		public string OpeningHours { get; set; }
		public string ImageUrl { get; set; }
		/// <summary>
		/// Latitude and Longitude are plain doubles, so a row without a position holds 0 for each
		/// rather than null.
		/// </summary>
		public double Latitude { get; set; }
		public double Longitude { get; set; }
	}
}
