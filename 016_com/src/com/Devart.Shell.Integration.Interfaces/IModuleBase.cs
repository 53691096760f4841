namespace Devart.Shell.Integration.Interfaces
{
	public interface IModuleBase
	{
		void Attach(IShellIntegration shellIntegration);

		void Detach();
	}
}
