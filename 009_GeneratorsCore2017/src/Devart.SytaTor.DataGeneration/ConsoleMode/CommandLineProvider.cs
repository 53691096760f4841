using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Globalization;
using System.IO;
using System.Linq;
using Devart.Shell;
using Devart.Shell.Core.CommandLine;

namespace Devart.SytaTor.DataGeneration.ConsoleMode
{
  public abstract class CommandLineProvider : ICommandLineProvider
  {
    private const string GenerateDataArgument = "generatedata";
    private const string ProjectFileOption = "projectfile";
    private const string ConnectionOption = "connection";
    private const string DatabaseOption = "database";
    private const string RowsOption = "rows";
    private const string DeleteDataOption = "deletedata";
    private const int DefaultRowsCount = 1000;

    private readonly Guid providerId;
    private IOutput output;
    private string projectFile;
    private Exception projectFileError;
    private string connectionString;
    private string database;
    private int rowsCount;
    private bool deleteData;

    protected CommandLineProvider(Guid providerId)
    {
      this.providerId = providerId;
    }

    public virtual string OperationDescription
    {
      get { return ConsoleSR.CommandLineProvider_DataGenerationOperationDescription; }
    }

    public void Initialize(IOutput output)
    {
      this.output = output;
    }

    public void ValidateCommamdLine(ICommandLine commandLine)
    {
      ICommandLineOption unknown = commandLine.Options.FirstOrDefault(o => !GetOptionsDescription(GenerateDataArgument, CommandLineOutputFormatType.Console).ContainsKey(o.Name));
      if (unknown != null)
        throw new CommandLineUsageException(string.Format(CultureInfo.CurrentCulture, ConsoleSR.CommandLineUnknownSwitch, unknown.Name));
      projectFile = GetValue(commandLine, ProjectFileOption);
      if (string.IsNullOrEmpty(projectFile))
        throw new CommandLineUsageException(string.Format(CultureInfo.CurrentCulture, ErrorsRes.CmdLineInvalidSwitch, ProjectFileOption));
      if (!File.Exists(projectFile))
        throw new CommandLineUsageException(string.Format(CultureInfo.CurrentCulture, ErrorsRes.FileNotExists, projectFile));
      projectFileError = null;
      try
      {
        if (!DocumentFactory.IsProviderFile(projectFile, providerId))
          throw new CommandLineUsageException(string.Format(CultureInfo.CurrentCulture, ConsoleSR.ProjectFileCannotBeOpened, projectFile, ConsoleSR.ProjectOfAnotherProvider));
      }
      catch (Exception e) when (!(e is CommandLineUsageException))
      {
        projectFileError = e;
      }
      connectionString = GetValue(commandLine, ConnectionOption);
      database = GetValue(commandLine, DatabaseOption);
      rowsCount = DefaultRowsCount;
      if (FindOption(commandLine, RowsOption) != null && (!int.TryParse(GetValue(commandLine, RowsOption), NumberStyles.None, CultureInfo.InvariantCulture, out rowsCount) || rowsCount <= 0))
        throw new CommandLineUsageException(string.Format(CultureInfo.CurrentCulture, ErrorsRes.CmdLineInvalidSwitch, RowsOption));
      deleteData = FindOption(commandLine, DeleteDataOption) != null;
    }

    public int DoWork(ICommandLine commandLine)
    {
      IIocContainer container = ServiceManager.GetContainer(providerId);
      output.WriteMessage(string.Format(CultureInfo.CurrentCulture, ConsoleSR.OpeningProject, projectFile));
      DgDocument document;
      try
      {
        if (projectFileError != null)
          throw projectFileError;
        document = new DgDocument(container, projectFile, providerId, null);
      }
      catch (Exception e)
      {
        output.WriteError(string.Format(CultureInfo.CurrentCulture, ConsoleSR.ProjectFileCannotBeOpened, projectFile, e.Message));
        return CommandLineExitCodes.ProjectFileCorrupted;
      }
      if (!string.IsNullOrEmpty(connectionString))
        document.ConnectionString = connectionString;
      if (!string.IsNullOrEmpty(database))
        document.Settings.DatabaseName = database;
      if (string.IsNullOrEmpty(document.ConnectionString))
        throw new CommandLineUsageException(string.Format(CultureInfo.CurrentCulture, ErrorsRes.CmdLineInvalidSwitch, ConnectionOption));
      if (string.IsNullOrEmpty(document.Settings.DatabaseName))
        throw new CommandLineUsageException(string.Format(CultureInfo.CurrentCulture, ErrorsRes.CmdLineInvalidSwitch, DatabaseOption));
      document.Settings.ConnectionSupport = new DataConnectionSupport(providerId, document.ConnectionString);

      DgTable missing;
      try
      {
        missing = document.ReadDbObjects();
      }
      catch (DbException e)
      {
        output.WriteError(e.Message);
        return CommandLineExitCodes.ServerConnectionFail;
      }
      if (missing != null)
      {
        output.WriteError(string.Format(CultureInfo.CurrentCulture, ConsoleSR.TableNotFound, missing.Name, document.Settings.DatabaseName));
        return CommandLineExitCodes.NoObject;
      }

      DgDataSynchronizationOptions options = container.Resolve<DgDataSynchronizationOptions>();
      IOptionService optionService = ServiceManager.TryGetService<IOptionService>();
      options = (optionService != null ? optionService.GetOptionGroup(options.OptionsId) as DgDataSynchronizationOptions : null) ?? options;
      DataPopulationEngine engine = new DataPopulationEngine(container) { DeleteDataBeforePopulation = deleteData };
      engine.Output += (sender, e) => output.WriteMessage(e.Message);
      try
      {
        int total = engine.Populate(document.Tables, rowsCount, document.Settings, options);
        output.WriteSuccess(string.Format(CultureInfo.CurrentCulture, ConsoleSR.PopulationCompleted, document.Settings.DatabaseName, total));
        return 0;
      }
      catch (Exception e)
      {
        output.WriteError(e.GetBaseException().Message);
        return CommandLineExitCodes.ExecutionError;
      }
    }

    public void CancelAsync()
    {
    }

    public IDictionary<string, string> GetArgumentsDescription()
    {
      return new Dictionary<string, string>
      {
        { GenerateDataArgument, OperationDescription }
      };
    }

    public IDictionary<string, string> GetOptionsDescription(string argument, CommandLineOutputFormatType formatType)
    {
      return new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase)
      {
        { ProjectFileOption, ConsoleSR.CommandLineOptionProjectFile },
        { ConnectionOption, ConsoleSR.CommandLineOptionConnection },
        { DatabaseOption, ConsoleSR.CommandLineOptionDatabase },
        { RowsOption, ConsoleSR.CommandLineOptionRows },
        { DeleteDataOption, ConsoleSR.CommandLineOptionDeleteData }
      };
    }

    public string GetSamples(string argumentName, string optionName, CommandLineOutputFormatType formatType)
    {
      return ConsoleSR.CommandLineSamples;
    }

    public List<ExitCodeInfo> GetExitCodes()
    {
      return new List<ExitCodeInfo>
      {
        new ExitCodeInfo(0, ConsoleSR.ExitCodeSuccess),
        new ExitCodeInfo(10, ErrorsRes.ErrorCodesUsageError),
        new ExitCodeInfo(CommandLineExitCodes.ProjectFileCorrupted, ConsoleSR.ExitCodeProjectFileCorrupted),
        new ExitCodeInfo(CommandLineExitCodes.ServerConnectionFail, ConsoleSR.ExitCodeServerConnectionFail),
        new ExitCodeInfo(CommandLineExitCodes.ExecutionError, ConsoleSR.ExitCodeExecutionError),
        new ExitCodeInfo(CommandLineExitCodes.NoObject, ConsoleSR.ExitCodeNoObject)
      };
    }

    private static ICommandLineOption FindOption(ICommandLine commandLine, string name)
    {
      return commandLine.Options.FirstOrDefault(o => string.Equals(o.Name, name, StringComparison.OrdinalIgnoreCase));
    }

    private static string GetValue(ICommandLine commandLine, string name)
    {
      ICommandLineOption option = FindOption(commandLine, name);
      return option != null ? option.Value : null;
    }
  }
}
