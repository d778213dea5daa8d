/*
 * The nine provinces plus None, which takes the last implicit value, 9.
 */
namespace ALNEVEX.Core.Services.Calculators.Models
{
	public enum Province
	{
		Tyrol,
		Burgenland,
		Carinthia,
		LowerAustria,
		UpperAustria,
		Salzburg,
		Styria,
		Vienna,
		Vorarlberg,
        None
	}
}
