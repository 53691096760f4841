/*
 * Supplies an object whose public properties are added to the launch event.
 */
namespace Devart.AnalyticsCore
{
	public interface IAnalyticsStartupDataSource
	{
		object GetData();
	}
}
