/*
 * Supplies a SQLite async connection through an awaitable call.
 */
using System.Threading.Tasks;
using SQLite;

namespace ALNEVEX.Core.Database
{
	public interface IBMFDatabase
	{
		Task<SQLiteAsyncConnection> GetConnection();
	}
}
