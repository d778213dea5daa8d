/*
 * Declares an asynchronous lookup that returns overview entities.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using ALNEVEX.Core.Database.Entities;

namespace ALNEVEX.Core.Queries.Overviews
{
	public interface IOverviewsQueries
	{
		Task<IEnumerable<OverviewEntity>> GetOverviews();
	}
}
