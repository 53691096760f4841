namespace Devart.Shell
{
	public class LicenseInfoEvent : CompositePresentationEvent<LicenseInfoEventArgs>
	{
	}
}
