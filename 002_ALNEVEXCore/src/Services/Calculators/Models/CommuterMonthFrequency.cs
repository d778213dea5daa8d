/*
 * Groups the number of commuting months into four ranges.
 */
namespace ALNEVEX.Core.Services.Calculators.Models
{
	public enum CommuterMonthFrequency
	{
		OneToThree,
		FourToSeven,
		EightToTen,
		FromEleven,
	}
}
