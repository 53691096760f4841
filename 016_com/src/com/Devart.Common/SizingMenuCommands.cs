namespace Devart.Common
{
	public enum SizingMenuCommands
	{
		SC_MINIMIZE = 0xF020,
		SC_CONTEXTHELP = 0xF180
	}
}
