/*
 * Supplies the base address that a country service is configured with.
 */
namespace ALNEVEX.Core.Services.Duty
{
	public interface ICountryServiceConfiguration
	{
		string BaseAddress { get; }
	}
}
