/*
 * Declares keys for four duty categories, plus asynchronous lookups of a duty limits category by
 * key and of the information office.
 */
using System.Threading.Tasks;
using ALNEVEX.Core.Database.Entities;
using ALNEVEX.Core.Services.Duty.Models;

namespace ALNEVEX.Core.Queries.Duty
{
	public interface IDutyInformationQueries
	{
		string LimitsCategoryKey { get; }
		string ShoppingCategoryKey { get; }
		string MoveCategoryKey { get; }
		string CarCategoryKey { get; }

		Task<DutyLimitsEntity> GetDutyCategory(string categoryKey);
		Task<DutyInformationOfficeEntity> GetInformationOffice();
	}
}
