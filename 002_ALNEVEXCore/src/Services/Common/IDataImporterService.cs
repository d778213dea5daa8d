/*
 * Generic contract for fetching a sequence of T items asynchronously.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using ALNEVEX.Core.Database;

namespace ALNEVEX.Core.Services.Common
{
	public interface IDataImporterService<T>
	{
		Task<IEnumerable<T>> GetData();
	}
}
