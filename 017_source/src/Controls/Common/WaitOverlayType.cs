namespace Devart.Shell.Controls
{
	public enum WaitOverlayType
	{
		Default
	}
}
