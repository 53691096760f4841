namespace Devart.Shell.Properties
{
	internal static class Resources
	{
	}
}
