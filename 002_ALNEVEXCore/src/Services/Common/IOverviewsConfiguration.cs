namespace ALNEVEX.Core.Services.Common
{
	/// <summary>
	/// Location of the overview feed.
	/// </summary>
	public interface IOverviewsConfiguration : IDataImporterServiceConfiguration
	{
	}
}
