/*
 * Oracle command-line providers for schema export, schema import and script execution, plus a
 * settings-editor builder, each reusing the generic backup, restore and execute machinery with
 * Oracle-specific option names and texts. Every provider intercepts a "schema" or "s" option and
 * stores its value in Database instead of passing it on, and the import and execute providers drop
 * "database" from their option help. Export and import map their own argument names onto the base
 * class's "backup" and "restore" names when reading options, so the inherited option handling
 * applies unchanged.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Data.Common;
using Devart.SytaTor.Compare;
using Devart.SytaTor.DbObjects;
using Devart.SytaTor.DbObjects.Oracle;
using Devart.SytaTor.Oracle;

namespace Devart.SytaTor.SchemaTools.Oracle
{
#pragma warning disable nullability


  [Devart.Shell.CommandLineProvider("schemaexport", Feature = "SchemaExportCmd")]
  internal class OracleSchemaExportCommandLineProvider: Devart.SytaTor.SchemaTools.SchemaExportCommandLineProvider
  {

    public OracleSchemaExportCommandLineProvider()
      : base(Constants.OracleProviderId)
    {
      // Replaces the inherited progress text with the Oracle DDL-export wording.
      schemaExportProgress = OracleSR.DatabaseExportWizardDdlExportingDatabase;
    }




    protected override string SchemaExportOptionGroupName
    {
      get
      {
        return "OracleSchemaExportWizard";
      }
    }


    public override IDictionary<string, string> GetOptionsDescription(string argument, Devart.Shell.CommandLineOutputFormatType formatType)
    {
      IDictionary<string, string> result = base.GetOptionsDescription(argument, formatType);
      // Extra entries are added only for the "schemaexport" or "backup" argument, matched
      // case-insensitively; Add follows the IDictionary contract and fails on a key the base
      // already returned, while "password" uses the indexer so it overwrites any existing
      // description.
      if (string.Compare(argument, "schemaexport", StringComparison.OrdinalIgnoreCase) == 0 || string.Compare(argument, "backup", StringComparison.OrdinalIgnoreCase) == 0)
      {
        // The empty key carries the description of the argument itself rather than of an option.
        result.Add(string.Empty, OracleSR.CommandLineBackupArgument);
        result.Add("outputfile", OracleSR.CommandLineOptionOutputFile);
        result.Add("projectfile", OracleSR.CommandLineOptionProjectFile);
        result.Add("schema", OracleSR.CommandLineOptionBackupDatabase);
        result["password"] = OracleSR.CommandLineOptionBackupPasswordKey;
      }

      return result;
    }

    public override IDictionary<string, string> GetArgumentsDescription()
    {
      IDictionary<string, string> result = new Dictionary<string, string>();
      result.Add("schemaexport", OracleSR.CommandLineBackupArgument);
      return result;
    }


    protected override void BeforeDoWork(Devart.Shell.ICommandLine commandLine)
    {
      //If the argument is "schemaexport", we should create template.
      if (string.Compare(commandLine.Argument, "schemaexport", StringComparison.OrdinalIgnoreCase) == 0)
        CreateSchemaExportTemplate();
      // Template creation for "schemaexport" runs before the base preparation, not after it.
      base.BeforeDoWork(commandLine);
    }





    protected override int DoWorkInternal(Devart.Shell.ICommandLine commandLine)
    {
      // Lowercasing lets "SchemaExport" or "SCHEMAEXPORT" reach Export; every other argument falls
      // through to the inherited DoWork.
      string argument = commandLine.Argument.ToLowerInvariant();
      if (argument == "schemaexport")
        return Export();
      return DoWork(commandLine);
    }




    public override void ReadOption(string argument, Devart.Shell.ICommandLineOption option)
    {
      var name = option.Name.ToLowerInvariant();
      // The schema name is captured here and returned early, so the base never sees a "schema" or
      // "s" option.
      if (name == "schema" || name == "s")
      {
        Database = option.Value;
        return;
      }

      // Options given with "schemaexport" are read as if the argument were "backup", so they go
      // through the base class's backup handling.
      if (argument == "schemaexport")
        base.ReadOption("backup", option);
      else
        base.ReadOption(argument, option);
    }




    /// <summary>
    /// Returns the database name from connection string.
    /// </summary>
    /// <param name="connectionString">The connection string.</param>
    protected override string GetDatabaseName(string connectionString)
    {
      // An explicit schema option takes precedence; otherwise the user ID becomes the name, e.g.
      // "User Id=HR;..." with no schema option returns "HR".
      if (!string.IsNullOrEmpty(Database))
        return Database;

      Devart.Data.Oracle.OracleConnectionStringBuilder connectionStringBuilder;
      try
      {
        connectionStringBuilder = new Devart.Data.Oracle.OracleConnectionStringBuilder(connectionString);
      }
      catch (ArgumentException ex)
      {
        // A connection string the builder rejects is reported as a MessageException naming the
        // string and the parser's message, keeping the original exception as inner.
        throw new Devart.Shell.MessageException(string.Format(CultureInfo.InvariantCulture, Devart.SytaTor.DbErrorsRes.InvalidConnectionString, connectionString, ex.Message), ex);
      }

      return connectionStringBuilder.UserId;
    }
  }




  [Devart.Shell.CommandLineProvider("schemaimport", Feature = "SchemaExportCmd")]
  public class OracleSchemaImportCommandLineProvider: ExecuteCommandLineProvider
  {

    public OracleSchemaImportCommandLineProvider()
      : base(Constants.OracleProviderId)
    {
      // Replaces the inherited execute-target warning with schema wording.
      this.executeToDatabase = OracleSR.WarningExecuteToSchema;
    }




    public override IDictionary<string, string> GetOptionsDescription(string argument, Devart.Shell.CommandLineOutputFormatType formatType)
    {
      IDictionary<string, string> result = base.GetOptionsDescription(argument, formatType);
      // "database" is removed for every argument, but the schema and file entries are added only
      // for "schemaimport" or "restore".
      result.Remove("database");
      if (string.Compare(argument, "schemaimport", StringComparison.OrdinalIgnoreCase) == 0 || string.Compare(argument, "restore", StringComparison.OrdinalIgnoreCase) == 0)
      {
        result.Add(string.Empty, OracleSR.CommandLineRestoreArgument);
        result.Add("inputfile", OracleSR.CommandLineOptionInputFileRestore);
        result.Add("schema", OracleSR.CommandLineOptionRestoreDatabase);
        result.Add("encoding", SR.CommandLineOptionEncoding);
        result.Add("zippassword", SR.ExecutingScriptPassword);
      }
      return result;
    }

    public override IDictionary<string, string> GetArgumentsDescription()
    {
      IDictionary<string, string> result = new Dictionary<string, string>();
      result.Add("schemaimport", OracleSR.CommandLineRestoreArgument);
      return result;
    }




    protected override int DoWorkInternal(Devart.Shell.ICommandLine commandLine)
    {
      string argument = commandLine.Argument.ToLowerInvariant();
      if (argument == "schemaimport")
      {
        // These texts are switched to restore wording only for "schemaimport" before ExecuteScript
        // runs; any other argument goes to the base unchanged.
        this.executeProgressText = OracleSR.RestoreUnknownDatabaseProgressText;
        this.executeDatabaseProgressText = OracleSR.RestoreProgressMessage;
        this.executeCompletedText = SR.RestoreFinishPage_RestoreSuccessMsg;
        this.executeFailedText = SR.RestoreFinishPage_RestoreFailMsg;
        this.executeMoniker = OracleSR.CommandLineRestoreMoniker;
        return this.ExecuteScript();
      }
      return base.DoWorkInternal(commandLine);
    }




    protected override string CheckForRequiredOptions(string argument)
    {
      // "schemaimport" has to satisfy the same required options as "execute".
      if (argument == "schemaimport")
        argument = "execute";
      return base.CheckForRequiredOptions(argument);
    }




    public override void ReadOption(string argument, Devart.Shell.ICommandLineOption option)
    {
      var name = option.Name.ToLowerInvariant();
      if (name == "schema" || name == "s")
      {
        Database = option.Value;
        return;
      }

      // Options under "schemaimport" are read as "restore" options.
      if (argument == "schemaimport")
        base.ReadOption("restore", option);
      else
        base.ReadOption(argument, option);
    }
  }




  [Devart.Shell.CommandLineProvider("execute", Feature = "SchemaExportExecuteCmd")]
  public class OracleExecuteCommandLineProvider: ExecuteCommandLineProvider
  {
    public OracleExecuteCommandLineProvider()
      : base(Constants.OracleProviderId)
    {
    }

    public override IDictionary<string, string> GetOptionsDescription(string argument, Devart.Shell.CommandLineOutputFormatType formatType)
    {
      IDictionary<string, string> result = base.GetOptionsDescription(argument, formatType);
      // Unlike the import provider, "database" is swapped for "schema" whatever the argument is.
      result.Remove("database");
      result.Add("schema", OracleSR.CommandLineOptionDatabaseKey);
      return result;
    }





    public override void ReadOption(string argument, Devart.Shell.ICommandLineOption option)
    {
      var name = option.Name.ToLowerInvariant();
      if (name == "schema" || name == "s")
      {
        // "schema" and its short form "s" set Database and skip the base reader.
        Database = option.Value;
        return;
      }
      base.ReadOption(argument, option);
    }
  }




  public class OracleSchemaExportCmdEditorBuilder: SchemaExportCmdEditorBuilder
  {
    public OracleSchemaExportCmdEditorBuilder(Devart.Shell.IIocContainer container, SchemaExportCommandLineParameters parameters)
      : base(container, parameters)
    {
    }

    public override string MainAttributeName
    {
      // Names the command-line argument this builder's output is written for.
      get { return "schemaexport"; }
    }


    protected override global::System.Collections.Generic.IList<Devart.SytaTor.UI.CommadLineSettingsEditor.ViewModels.CmdAttributeViewModel> BuildAttributesViewModel()
    {
      IList<Devart.SytaTor.UI.CommadLineSettingsEditor.ViewModels.CmdAttributeViewModel> tmp = base.BuildAttributesViewModel();
      // Only the tooltip of the "database" attribute changes here; its label is replaced
      // separately in GetAttributeName.
      Devart.SytaTor.UI.CommadLineSettingsEditor.ViewModels.CmdAttributeViewModel databaseBackupDatabaseCmd = tmp.FirstOrDefault(el => el.AttributeKey == "database");
      databaseBackupDatabaseCmd.CustomAttributeToolTip = OracleSR.CommandLineOptionBackupDatabase;
      return tmp;
    }


    protected override string GetAttributeName(string attributeKey)
    {
      if (attributeKey == "database")
      {
        // The "database" key gets an Oracle schema label; all other keys keep the base label.
        return SchemaToolsSR.OracleSchemaExportCommandLineSettingsEditor_Database;
      }
      return base.GetAttributeName(attributeKey);
    }
  }
}
