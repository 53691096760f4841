namespace Devart.Shell
{
	public enum CommandBarType
	{
		Menu,
		Toolbar,
		SituationalMenu,
		Docking
	}
}
