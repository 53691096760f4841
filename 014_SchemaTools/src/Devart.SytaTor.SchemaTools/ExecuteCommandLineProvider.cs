using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Globalization;
using System.IO;
using System.Text;
using Devart.Shell;
using Devart.Shell.Core.CommandLine;

namespace Devart.SytaTor.SchemaTools
{
  public abstract class ExecuteCommandLineProvider : ConnectableCommandLineProvider
  {
    protected string executeToDatabase;
    protected string executeProgressText = SR.ExecuteScriptProgressText;
    protected string executeDatabaseProgressText = SR.ExecuteScriptDatabaseProgressText;
    protected string executeCompletedText = SR.ExecuteScriptCompletedText;
    protected string executeFailedText = SR.ExecuteScriptFailedText;
    protected string executeMoniker = "execute";
    private string inputFile;
    private Encoding encoding;
    private string zipPassword;
    private ErrorHandlingMode errorMode;

    protected ExecuteCommandLineProvider(Guid providerId)
      : base(providerId)
    {
    }

    public override string OperationDescription
    {
      get { return SR.CommandLineProvider_ExecuteOperationDescription; }
    }

    public override void ReadOption(string group, ICommandLineOption option)
    {
      switch (option.Name.ToLowerInvariant())
      {
        case "inputfile":
        case "i":
          inputFile = option.Value;
          break;
        case "encoding":
          try
          {
            int codePage;
            encoding = int.TryParse(option.Value, NumberStyles.None, CultureInfo.InvariantCulture, out codePage) ? Encoding.GetEncoding(codePage) : Encoding.GetEncoding(option.Value);
          }
          catch (ArgumentException)
          {
            throw new CommandLineUsageException(string.Format(CultureInfo.CurrentCulture, ErrorsRes.CmdLineInvalidSwitch, option.Name));
          }
          break;
        case "zippassword":
          zipPassword = option.Value;
          break;
        case "errormode":
          if (!Enum.TryParse(option.Value, true, out errorMode) || !Enum.IsDefined(typeof(ErrorHandlingMode), errorMode))
            throw new CommandLineUsageException(string.Format(CultureInfo.CurrentCulture, ErrorsRes.CmdLineInvalidSwitch, option.Name));
          break;
        default:
          base.ReadOption(group, option);
          break;
      }
    }

    protected override string CheckForRequiredOptions(string argument)
    {
      if (string.IsNullOrEmpty(inputFile))
        return "inputfile";
      if (!File.Exists(inputFile))
        throw new CommandLineUsageException(string.Format(CultureInfo.CurrentCulture, ErrorsRes.FileNotExists, inputFile));
      return base.CheckForRequiredOptions(argument);
    }

    protected override int DoWorkInternal(ICommandLine commandLine)
    {
      if (Argument == executeMoniker)
        return ExecuteScript();
      return DoWork(commandLine);
    }

    protected virtual bool SetSpecificRestoreProperties(Restore restore)
    {
      return true;
    }

    protected int ExecuteScript()
    {
      using (Restore restore = Container.Resolve<Restore>())
      {
        restore.Provider = providerId;
        restore.ConnectionString = ConnectionString;
        restore.Database = Database;
        restore.FileName = inputFile;
        restore.Encoding = encoding;
        restore.Password = zipPassword;
        restore.ErrorHandlingMode = errorMode;
        if (!SetSpecificRestoreProperties(restore))
          return CommandLineExitCodes.InvalidArgumentValue;
        restore.Output += (sender, e) => output.WriteError(e.Message);
        string script;
        try
        {
          script = restore.ReadScript();
        }
        catch (Exception e) when (e is MessageException || e is IOException || e is Ionic.Zip.ZipException)
        {
          output.WriteError(e.Message);
          return CommandLineExitCodes.IOError;
        }
        if (string.IsNullOrEmpty(Database))
          output.WriteMessage(executeProgressText);
        else
        {
          output.WriteMessage(string.Format(CultureInfo.CurrentCulture, executeDatabaseProgressText, Database));
          if (!string.IsNullOrEmpty(executeToDatabase))
            output.WriteMessage(executeToDatabase);
        }
        try
        {
          restore.Connect();
        }
        catch (DbException e)
        {
          throw new CommandLineException(CommandLineExitCodes.ServerConnectionFail, e.Message);
        }
        try
        {
          if (restore.Execute(script) == 0)
          {
            output.WriteSuccess(executeCompletedText);
            return 0;
          }
        }
        catch (DbException)
        {
        }
        output.WriteError(executeFailedText);
        return CommandLineExitCodes.ExecutionError;
      }
    }

    public override IDictionary<string, string> GetArgumentsDescription()
    {
      return new Dictionary<string, string> { { executeMoniker, OperationDescription } };
    }

    public override IDictionary<string, string> GetOptionsDescription(string argument, CommandLineOutputFormatType formatType)
    {
      IDictionary<string, string> options = base.GetOptionsDescription(argument, formatType);
      options.Add("inputfile", SR.CommandLineOptionInputFile);
      options.Add("encoding", SR.CommandLineOptionEncoding);
      options.Add("zippassword", SR.ExecutingScriptPassword);
      options.Add("errormode", SR.CommandLineOptionErrorMode);
      return options;
    }
  }
}
