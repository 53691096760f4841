using System;

namespace Devart.Shell.Core.CommandLine
{
	public class CommandLineUsageException : Exception
	{
		public CommandLineUsageException(string message)
			: base(message)
		{
		}
	}
}
