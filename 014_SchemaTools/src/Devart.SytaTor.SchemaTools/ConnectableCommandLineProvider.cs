using System;
using System.Collections.Generic;
using System.Globalization;
using Devart.Shell;
using Devart.Shell.Core.CommandLine;

namespace Devart.SytaTor.SchemaTools
{
  public abstract class ConnectableCommandLineProvider : ICommandLineProvider
  {
    protected readonly Guid providerId;
    protected IOutput output;

    protected ConnectableCommandLineProvider(Guid providerId)
    {
      this.providerId = providerId;
    }

    public abstract string OperationDescription { get; }

    public string Argument { get; private set; }

    public string ConnectionString { get; set; }

    public string Database { get; set; }

    public ScriptConnectionSupport ConnectionSupport { get; protected set; }

    protected IIocContainer Container
    {
      get { return ServiceManager.GetContainer(providerId) ?? ServiceManager.GetService<IIocContainer>(); }
    }

    public void Initialize(IOutput output)
    {
      this.output = output;
    }

    public virtual void ValidateCommamdLine(ICommandLine commandLine)
    {
      Argument = commandLine.Argument.ToLowerInvariant();
      foreach (ICommandLineOption option in commandLine.Options)
        ReadOption(Argument, option);
      string missing = CheckForRequiredOptions(Argument);
      if (missing != null)
        throw new CommandLineUsageException(string.Format(CultureInfo.CurrentCulture, ErrorsRes.CmdLineInvalidSwitch, missing));
    }

    public virtual void ReadOption(string group, ICommandLineOption option)
    {
      switch (option.Name.ToLowerInvariant())
      {
        case "connection":
        case "c":
          ConnectionString = option.Value;
          break;
        case "database":
        case "db":
          Database = option.Value;
          break;
        default:
          throw new CommandLineUsageException(string.Format(CultureInfo.CurrentCulture, SR.CommandLineUnknownSwitch, option.Name));
      }
    }

    protected virtual string CheckForRequiredOptions(string argument)
    {
      return string.IsNullOrEmpty(ConnectionString) ? "connection" : null;
    }

    int ICommandLineProvider.DoWork(ICommandLine commandLine)
    {
      try
      {
        BeforeDoWork(commandLine);
        return DoWorkInternal(commandLine);
      }
      catch (CommandLineException e)
      {
        output.WriteError(e.Message);
        return e.ExitCode;
      }
      catch (MessageException e)
      {
        output.WriteError(e.Message);
        return CommandLineExitCodes.ExecutionError;
      }
      finally
      {
        ConnectionSupport?.Dispose();
      }
    }

    protected virtual void BeforeDoWork(ICommandLine commandLine)
    {
      PrepareConnections();
    }

    protected virtual void PrepareConnections()
    {
      ConnectionSupport = new ScriptConnectionSupport(providerId, ConnectionString, Container.Resolve<Restore>());
    }

    protected abstract int DoWorkInternal(ICommandLine commandLine);

    protected int DoWork(ICommandLine commandLine)
    {
      throw new CommandLineUsageException(string.Format(CultureInfo.CurrentCulture, SR.CommandLineUnknownArgument, commandLine.Argument));
    }

    public void CancelAsync()
    {
    }

    public virtual IDictionary<string, string> GetArgumentsDescription()
    {
      return new Dictionary<string, string>();
    }

    public virtual IDictionary<string, string> GetOptionsDescription(string argument, CommandLineOutputFormatType formatType)
    {
      return new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase)
      {
        { "connection", SR.CommandLineOptionConnection },
        { "database", SR.CommandLineOptionDatabase }
      };
    }

    public virtual string GetSamples(string argumentName, string optionName, CommandLineOutputFormatType formatType)
    {
      return string.Empty;
    }

    public virtual List<ExitCodeInfo> GetExitCodes()
    {
      return new List<ExitCodeInfo>
      {
        new ExitCodeInfo(0, SR.ExitCodeSuccess),
        new ExitCodeInfo(10, ErrorsRes.ErrorCodesUsageError),
        new ExitCodeInfo(CommandLineExitCodes.InvalidArgumentValue, SR.ExitCodeInvalidArgumentValue),
        new ExitCodeInfo(CommandLineExitCodes.ServerConnectionFail, SR.ExitCodeServerConnectionFail),
        new ExitCodeInfo(CommandLineExitCodes.ExecutionError, SR.ExitCodeExecutionError),
        new ExitCodeInfo(CommandLineExitCodes.IOError, SR.ExitCodeIOError)
      };
    }
  }
}
