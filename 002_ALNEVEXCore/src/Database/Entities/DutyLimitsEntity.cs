/*
 * Maps one node of the duty category tree to a row, linked to its parent through ParentId.
 */
using System.Collections.Generic;
using SQLite;
using SQLiteNetExtensions.Attributes;

namespace ALNEVEX.Core.Database.Entities
{
	/// <summary>
	/// One node of the duty category tree; Id is its position path ("2-0-1").
	/// </summary>
	public class DutyLimitsEntity
	{
		[PrimaryKey]
		public string Id { get; set; }

		[ForeignKey(typeof(DutyLimitsEntity))]
		public string ParentId { get; set; }

		/// <summary>
		/// Parent and SubCategories are not columns; SQLite-Net Extensions fills them only when the
		/// row is read with its WithChildren methods, SubCategories from the rows whose ParentId
		/// equals this Id.
		/// </summary>
		[ManyToOne]
		public DutyLimitsEntity Parent { get; set; }

		[OneToMany]
		public List<DutyLimitsEntity> SubCategories { get; set; }

		public int Order { get; set; }
		public string CategoryName { get; set; }
		public string CategoryIcon { get; set; }
		public string CategoryKey { get; set; }
		public string HtmlEu { get; set; }
		public string HtmlNonEu { get; set; }
		public string HtmlS1 { get; set; }
		public string HtmlS2 { get; set; }
		public string HtmlS3 { get; set; }
		public string HtmlS4 { get; set; }
		public string HtmlS5 { get; set; }
		public string HtmlS6 { get; set; }
	}
}
