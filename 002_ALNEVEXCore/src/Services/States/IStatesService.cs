/*
 * Declares an asynchronous fetch of state models.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using ALNEVEX.Core.Services.States.Models;

namespace ALNEVEX.Core.Services.States
{
	public interface IStatesService
	{
		Task<IEnumerable<State>> GetStates();
	}
}
