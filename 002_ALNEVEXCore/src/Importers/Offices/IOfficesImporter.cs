/*
 * Declares an asynchronous office import returning a boolean result.
 */
using System.Threading.Tasks;
using SQLite;

namespace ALNEVEX.Core.Importers.Offices
{
	public interface IOfficesImporter
	{
		Task<bool> ImportAsync();
	}
}
