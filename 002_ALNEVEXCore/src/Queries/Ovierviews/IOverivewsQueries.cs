using System.Collections.Generic;
using System.Threading.Tasks;
using ALNEVEX.Core.Database.Entities;

namespace ALNEVEX.Core.Queries.Ovierviews
{
	/// <summary>
	/// Reads the overview entries stored in the local database.
	/// </summary>
	public interface IOverivewsQueries
	{
		Task<IEnumerable<OverviewEntity>> GetOverviews();
	}
}
