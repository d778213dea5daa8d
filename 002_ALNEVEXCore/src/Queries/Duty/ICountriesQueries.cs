/*
 * Declares an asynchronous lookup that returns country entities.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using ALNEVEX.Core.Database.Entities;

namespace ALNEVEX.Core.Queries.Duty
{
	public interface ICountriesQueries
	{
		Task<IEnumerable<CountryEntity>> GetCountries();
	}
}
