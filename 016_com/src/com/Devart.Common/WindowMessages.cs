namespace Devart.Common
{
	public enum WindowMessages
	{
		WM_DESTROY = 0x0002,
		WM_SHOWWINDOW = 0x0018,
		WM_ACTIVATEAPP = 0x001C,
		WM_SYSCOMMAND = 0x0112
	}
}
