namespace Devart.Shell
{
	public interface IOutputPane
	{
	}
}
