/*
 * Declares an asynchronous lookup that returns gross/net year entities.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using ALNEVEX.Core.Database.Entities;

namespace ALNEVEX.Core.Queries.Calculators
{
	public interface IGrossNetYearsQueries
	{
		Task<IEnumerable<GrossNetYearEntity>> GetGrossNetYears();
	}
}
