/*
 * Configuration giving the base address and route for a data importer service.
 */
namespace ALNEVEX.Core.Services.Common
{
	public interface IDataImporterServiceConfiguration
	{
		string BaseAddress { get; }
		string Route { get; }
	}
}
