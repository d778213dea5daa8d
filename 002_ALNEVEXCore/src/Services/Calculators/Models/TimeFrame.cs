/*
 * Time frames with explicit values; Yearly is 0, so default(TimeFrame) is Yearly.
 */
namespace ALNEVEX.Core.Services.Calculators.Models
{
	public enum TimeFrame
	{
		Monthly = 3,
		Yearly = 0
	}
}
