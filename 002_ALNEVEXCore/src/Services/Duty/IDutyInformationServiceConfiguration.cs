/*
 * Base address that DutyImporter hands to the DutyInformationService it creates.
 */
namespace ALNEVEX.Core.Services.Duty
{
	public interface IDutyInformationServiceConfiguration
	{
		string BaseAddress { get; }
	}
}
