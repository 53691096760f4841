namespace Devart.Shell
{
	public interface IAnalyticsEventSource
	{
	}
}
