namespace Devart.SytaTor.Integration.Interfaces
{
	public interface IIntegrationModule
	{
		void FinishStartup();

		void BeginClose();

		void Close();

		void QueryClose(out bool canClose);

		bool IsSupportedCommand(IVsCommand command);

		void InvokeCommand(IVsCommand command);

		void UpdateCommand(IVsCommand command, ref IntegrationCommandStatus status, ref string commandName);
	}
}
