using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Globalization;
using System.IO;
using Devart.Shell;

namespace Devart.SytaTor.SchemaTools
{
  public abstract class SchemaExportCommandLineProvider : ConnectableCommandLineProvider
  {
    protected string schemaExportProgress;
    protected string schemaExportArgument;
    protected SchemaExportTemplate schemaExportTemplate;
    private string outputFile;

    protected SchemaExportCommandLineProvider(Guid providerId)
      : base(providerId)
    {
    }

    public override string OperationDescription
    {
      get { return SR.CommandLineProvider_SchemaExportOperationDescription; }
    }

    protected virtual string SchemaExportOptionGroupName
    {
      get { return null; }
    }

    public override void ReadOption(string group, ICommandLineOption option)
    {
      switch (option.Name.ToLowerInvariant())
      {
        case "outputfile":
          outputFile = option.Value;
          break;
        case "projectfile":
          break;
        default:
          base.ReadOption(group, option);
          break;
      }
    }

    protected override string CheckForRequiredOptions(string argument)
    {
      return string.IsNullOrEmpty(outputFile) ? "outputfile" : base.CheckForRequiredOptions(argument);
    }

    protected virtual string GetDatabaseName(string connectionString)
    {
      return Database;
    }

    protected void CreateSchemaExportTemplate()
    {
      schemaExportTemplate = new SchemaExportTemplate { ExportAll = true, ConnectionString = ConnectionString };
    }

    protected int Export()
    {
      SchemaExport export = Container.Resolve<SchemaExport>();
      export.ConnectionSupport = ConnectionSupport;
      export.DatabaseName = GetDatabaseName(ConnectionString);
      IOptionService options = ServiceManager.TryGetService<IOptionService>();
      if (options != null && SchemaExportOptionGroupName != null)
        export.Options = options.GetOptionGroup(SchemaExportOptionGroupName);
      if (schemaExportTemplate != null)
      {
        schemaExportTemplate.Database = export.DatabaseName;
        schemaExportTemplate.Options = export.Options;
        export.SchemaExportTemplate = schemaExportTemplate;
      }
      output.WriteMessage(string.Format(CultureInfo.CurrentCulture, schemaExportProgress, export.DatabaseName));
      try
      {
        using (StreamWriter writer = new StreamWriter(outputFile))
          export.Export(writer);
      }
      catch (DbException e)
      {
        output.WriteError(e.Message);
        return CommandLineExitCodes.ExecutionError;
      }
      catch (IOException e)
      {
        output.WriteError(e.Message);
        return CommandLineExitCodes.IOError;
      }
      output.WriteSuccess(string.Format(CultureInfo.CurrentCulture, SR.SchemaExportCompletedText, outputFile));
      return 0;
    }

    public override IDictionary<string, string> GetOptionsDescription(string argument, CommandLineOutputFormatType formatType)
    {
      return new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase)
      {
        { "connection", SR.CommandLineOptionConnection }
      };
    }
  }
}
