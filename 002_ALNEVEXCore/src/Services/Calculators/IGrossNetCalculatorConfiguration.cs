namespace ALNEVEX.Core.Services.Calculators
{
	/// <summary>
	/// Address the gross net calculation is posted to.
	/// </summary>
	public interface IGrossNetCalculatorConfiguration
	{
		string BaseAddress { get; }
	}
}
