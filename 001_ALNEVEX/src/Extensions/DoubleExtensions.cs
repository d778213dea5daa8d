/*
 * Formats two decimals plus unit: 3.14159 with kg gives 3.14 kg.
 */
namespace ALNEVEX.Extensions
{
	public static class DoubleExtensions
	{
		public static string ToUnit(this double value, string unit)
		{
			return $"{value:0.00} {unit}";
		}
	}
}
