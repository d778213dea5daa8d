/*
 * Declares a cancellable asynchronous lookup of offices filtered by a state id; the token defaults
 * to one that never cancels.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using ALNEVEX.Core.Database.Entities;

namespace ALNEVEX.Core.Queries.Offices
{
	public interface IOfficesQueries
	{
		Task<IEnumerable<OfficeEntity>> GetOfficesForState(string stateId, CancellationToken cancellationToken = new CancellationToken());
	}
}
