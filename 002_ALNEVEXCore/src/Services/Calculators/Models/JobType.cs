/*
 * Job categories with explicit numeric values; Retiree is 16, not 2.
 */
namespace ALNEVEX.Core.Services.Calculators.Models
{
	public enum JobType
	{
		WhiteCollar = 0,
		BlueCollar = 1,
		Retiree = 16
	}
}
