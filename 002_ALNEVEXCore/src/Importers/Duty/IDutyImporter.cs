/*
 * Declares an asynchronous duty import returning a boolean result.
 */
using System.Threading.Tasks;

namespace ALNEVEX.Core.Importers.Duty
{
	public interface IDutyImporter
	{
		Task<bool> ImportAsync();
	}
}
