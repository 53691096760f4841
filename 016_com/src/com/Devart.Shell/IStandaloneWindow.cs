namespace Devart.Shell
{
	public interface IStandaloneWindow : IWindow
	{
	}
}
