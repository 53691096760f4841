using System.Collections.Generic;

namespace Devart.Shell
{
	public interface ICommandLineProvider
	{
		string OperationDescription { get; }

		void Initialize(IOutput output);

		void ValidateCommamdLine(ICommandLine commandLine);

		int DoWork(ICommandLine commandLine);

		void CancelAsync();

		IDictionary<string, string> GetArgumentsDescription();

		IDictionary<string, string> GetOptionsDescription(string argument, CommandLineOutputFormatType formatType);

		string GetSamples(string argumentName, string optionName, CommandLineOutputFormatType formatType);

		List<ExitCodeInfo> GetExitCodes();
	}
}
