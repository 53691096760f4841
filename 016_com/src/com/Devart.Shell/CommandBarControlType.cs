namespace Devart.Shell
{
	public enum CommandBarControlType
	{
		Button,
		Menu,
		Command,
		SubItem,
		MenuItem,
		ButtonDropDown,
		SplitButton,
		InteractiveMenu,
		NonInteractiveMenu
	}
}
