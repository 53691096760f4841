using System.Collections.Generic;

namespace Devart.Shell
{
	public interface ICommandLine
	{
		string Argument { get; }

		IEnumerable<ICommandLineOption> Options { get; }
	}
}
