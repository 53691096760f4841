using System;

namespace Devart.Shell
{
  public class CommandLineException : Exception
  {
    public CommandLineException(int exitCode, string message)
      : base(message)
    {
      ExitCode = exitCode;
    }

    public int ExitCode { get; private set; }
  }
}
