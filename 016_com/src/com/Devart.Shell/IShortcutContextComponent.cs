namespace Devart.Shell
{
	public interface IShortcutContextComponent
	{
	}
}
