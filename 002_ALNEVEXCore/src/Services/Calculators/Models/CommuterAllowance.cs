/*
 * Commuter allowance choices: none, three small and four big distance bands.
 */
namespace ALNEVEX.Core.Services.Calculators.Models
{
	public enum CommuterAllowance
	{
		None,
		Small2040Km,
		Small4060Km,
		SmallFrom60Km,

		Big220Km,
		Big2040Km,
		Big4060Km,
		BigFrom60Km,
	}
}
