namespace Devart.Common
{
	public enum ShowWindowCommands
	{
		SW_HIDE = 0,
		SW_SHOW = 5,
		SW_MINIMIZE = 6
	}
}
