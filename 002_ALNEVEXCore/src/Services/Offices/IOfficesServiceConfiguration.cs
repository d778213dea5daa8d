/*
 * Base address that OfficesImporter hands to the OfficesService it creates.
 */
namespace ALNEVEX.Core.Services.Offices
{
	public interface IOfficesServiceConfiguration
	{
		string BaseAddress { get; }
	}
}
