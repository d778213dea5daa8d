/*
 * Declares an asynchronous country import that returns a boolean.
 */
using System.Threading.Tasks;
using ALNEVEX.Core.Database;
using ALNEVEX.Core.Queries.Duty;
using ALNEVEX.Core.Services.Duty;
using ALNEVEX.Core.Services.News;

namespace ALNEVEX.Core.Importers.Duty
{
	public interface ICountriesImporter
	{
		Task<bool> ImportAsync();
	}
}
