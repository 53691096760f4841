namespace Devart.Shell.Integration.Interfaces
{
	public interface IShellIntegration
	{
	}
}
