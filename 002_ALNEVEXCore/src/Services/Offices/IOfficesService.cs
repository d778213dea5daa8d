/*
 * Declares an asynchronous fetch of the office model list.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using ALNEVEX.Core.Services.Offices.Models;

namespace ALNEVEX.Core.Services.Offices
{
	public interface IOfficesService
	{
		Task<IEnumerable<Office>> GetOffices();
	}
}
