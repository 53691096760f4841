namespace Devart.Shell
{
	public interface IOutput
	{
		void WriteMessage(string message);

		void WriteSuccess(string message);

		void WriteError(string message);
	}
}
