using ALNEVEX.Core.Services.Common;

namespace ALNEVEX.Core.Services.Calculators
{
	/// <summary>
	/// Location of the calculator's year list.
	/// </summary>
	public interface IGrossNetYearsServiceConfiguration : IDataImporterServiceConfiguration
	{
	}
}
