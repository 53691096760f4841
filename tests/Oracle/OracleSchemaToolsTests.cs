using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using DevExpress.XtraBars;
using Devart.Data.Oracle;
using Devart.Shell;
using Devart.Shell.Core.CommandLine;
using Devart.Shell.Studio;
using Devart.SytaTor;
using Devart.SytaTor.DbObjects.Oracle;
using Devart.SytaTor.Oracle;
using Devart.SytaTor.SchemaTools;
using Devart.SytaTor.SchemaTools.Oracle;
using Devart.SytaTor.Wizards;
using OracleAlerts;
using Xunit;

namespace Tests.Oracle
{
  public class OracleSchemaToolsTests
  {
    private const string Connection = "Server=127.0.0.1;Port=5432;User Id=hr;Password=hr";

    private static IOptionGroupController GetController(IOptionGroup group)
    {
      return (IOptionGroupController)Activator.CreateInstance(group.GetType().GetCustomAttribute<OptionGroupControllerAttribute>().ControllerType);
    }

    [Fact]
    public void OptionGroupControllersEnableTablespacesWithThePhysicalAttributesAndThePasswordWithTheConnectCommand()
    {
      OracleSchemaExportOptionGroup export = new OracleSchemaExportOptionGroup { IncludeConnectCommand = true, WritePasswordForConnectCommand = true };
      IOptionGroupController controller = GetController(export);
      Assert.True(controller.IsEnabled(null, export, "IncludeTablespaces"));
      controller.SetValue(null, export, "IncludePhysicalAttributesClause", false, new List<string>());
      Assert.False(controller.IsEnabled(null, export, "IncludeTablespaces"));
      Assert.True(controller.IsEnabled(null, export, "WritePasswordForConnectCommand"));
      List<string> refresh = new List<string>();
      controller.SetValue(null, export, "IncludeConnectCommand", false, refresh);
      Assert.False(export.WritePasswordForConnectCommand);
      Assert.Equal(new[] { "WritePasswordForConnectCommand" }, refresh);
      Assert.False(controller.IsEnabled(null, export, "WritePasswordForConnectCommand"));
      export.GeneateScriptType = GeneateScriptType.OnlyData;
      controller.SetValue(null, export, "IncludeDrop", true, refresh);
      Assert.Equal(GeneateScriptType.OnlySchema, export.GeneateScriptType);

      foreach (IOptionGroup group in new IOptionGroup[] { new OracleGenerateScriptAsOptionGroup(), new OracleProjectOptionGroup() })
      {
        controller = GetController(group);
        controller.SetValue(null, group, "IncludePhysicalAttributesClause", false, new List<string>());
        Assert.False(controller.IsEnabled(null, group, "IncludeTablespaces"));
        controller.SetValue(null, group, "IncludePhysicalAttributesClause", true, new List<string>());
        Assert.True(controller.IsEnabled(null, group, "IncludeTablespaces"));
      }
    }

    [Fact]
    public void CommandLineGeneratorsGiveTheTextOfTheWizardSettingsWithTheSchema()
    {
      IocContainer container = new IocContainer();
      container.SetDefaultNativeContainer();
      container.Register<OracleSchemaExportCommandLineGenerator, SchemaExportCommandLineGenerator>();
      container.Register<OracleSchemaImportCommandLineGenerator, SchemaImportCommandLineGenerator>();
      IDataConnectionSupport connection = new DataConnectionSupport(Devart.SytaTor.Constants.OracleProviderId, Connection);
      string project = Path.Combine(Path.GetTempPath(), "hr.scomp");
      SchemaExportCommandLineParameters export = new SchemaExportCommandLineParameters { Connection = connection, DatabaseName = "HR", OutputFile = "hr.sql", ProjectFile = project };
      Assert.Equal("/schemaexport /connection:\"" + Connection + "\" /schema:\"HR\" /outputfile:\"hr.sql\" /projectfile:\"" + project + "\"",
        new OracleSchemaExportCmdEditorBuilderModel(container, export).GetCmdText());

      ExecuteCommandLineParameters import = new ExecuteCommandLineParameters { Connection = connection, DatabaseName = "HR", InputFile = "hr.sql" };
      Assert.Equal("/schemaimport /connection:\"" + Connection + "\" /schema:\"HR\" /inputfile:\"hr.sql\"",
        new OracleSchemaImportCmdEditorModel(container, import).GetCmdText());
      Assert.Equal("/execute /schema:\"HR\" /inputfile:\"hr.sql\"",
        new OracleExecuteCommandLineGenerator(container, import).GetCommandLineText(new[] { "execute", "database", "inputfile" }));
    }

    private static int Run(ICommandLineProvider provider, params string[] args)
    {
      StudioCommandLine commandLine = new StudioCommandLine(args);
      provider.Initialize(commandLine);
      try
      {
        provider.ValidateCommamdLine(commandLine);
        return provider.DoWork(commandLine);
      }
      catch (CommandLineUsageException)
      {
        return 10;
      }
    }

    [Fact]
    public void CommandLinesReadTheSchemaAndReportUsageErrors()
    {
      OracleSchemaImportCommandLineProvider import = new OracleSchemaImportCommandLineProvider();
      Assert.Equal(10, Run(import, "/schemaimport", "/connection:" + Connection, "/schema:HR"));
      Assert.Equal("HR", import.Database);
      Assert.Equal(10, Run(new OracleExecuteCommandLineProvider(), "/execute", "/connection:" + Connection, "/inputfile:" + Path.GetTempFileName(), "/unknown:1"));
      Assert.Equal(10, Run(new OracleSchemaExportCommandLineProvider(), "/schemaexport", "/connection:" + Connection, "/s:HR"));
      Dictionary<string, string> options = new Dictionary<string, string>(new OracleExecuteCommandLineProvider().GetOptionsDescription("execute", CommandLineOutputFormatType.Console));
      Assert.True(options.ContainsKey("schema"));
      Assert.False(options.ContainsKey("database"));
    }
 
    [Fact]
    public void EventMonitorBuildsItsDbmsAlertCallsForEachNamedAlert()
    {
      OracleUtils utils = new OracleUtils();
      using (OracleCommand command = new OracleCommand())
      {
        utils.RegisterAlert(command, "orders, ,stock");
        Assert.Equal("BEGIN DBMS_ALERT.REGISTER(:alert0);DBMS_ALERT.REGISTER(:alert1);END;", command.CommandText);
        Assert.Equal("stock", command.Parameters["alert1"].Value);
        utils.RemoveAlert(command, false, "orders");
        Assert.Equal("BEGIN DBMS_ALERT.REMOVE(:alert0);END;", command.CommandText);
        utils.RemoveAlert(command, true, string.Empty);
        Assert.Equal("BEGIN DBMS_ALERT.REMOVEALL; END;", command.CommandText);
        Assert.Throws<InvalidOperationException>(() => utils.SignalAlert(command, "orders", "new order"));
        Assert.Equal("BEGIN DBMS_ALERT.SIGNAL(:alert, :message); END;", command.CommandText);
        Assert.Equal("new order", command.Parameters["message"].Value);
      }
    }
 
    private static T Field<T>(object owner, string name)
    {
      return (T)owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(owner);
    }

    private static void Click(BarItem item)
    {
      typeof(BarItem).GetMethod("PerformClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(item, new object[] { null, null });
    }

    [Fact]
    public void EventMonitorWindowSignalsTheNamedAlertOnALockedConnectionAndStopsListeningWhenTheWaitFails()
    {
      string log = null;
      bool stopped = false;
      List<Exception> handled = new List<Exception>();
      TestHost.Run(() =>
      {
        IIocContainerBuilder builder = ((IIocContainerBuilder)ServiceManager.GetService<IIocContainer>()).CreateContainer(Devart.SytaTor.Constants.OracleProviderId);
        builder.RegisterSingletone<OracleProviderFactory, System.Data.Common.DbProviderFactory>();
        ExceptionHandler handler = ServiceManager.HandleExceptionDelegate;
        ServiceManager.HandleExceptionDelegate = (sender, e) => handled.Add(e);
        try
        {
          using (EventsMonitorControl window = new EventsMonitorControl())
          {
            window.ConnectionSupport = new DataConnectionSupport(Devart.SytaTor.Constants.OracleProviderId, TestOracle.ConnectionString);
            Field<BarEditItem>(window, "bhbEventNames").EditValue = "orders";
            Field<BarEditItem>(window, "bhbSendText").EditValue = "new order";
            Assert.True(Field<BarButtonItem>(window, "bhbSendMessage").Enabled);
            Click(Field<BarButtonItem>(window, "bhbSendMessage"));
            Click(Field<BarButtonItem>(window, "bhbGetMessage"));
            log = Field<System.Windows.Forms.RichTextBox>(window, "edEvents").Text;
            stopped = !Field<bool>(window, "FListenAlert") && Field<OracleAlerter>(window, "oraAlerter").Connection == null;
          }
        }
        finally
        {
          ServiceManager.HandleExceptionDelegate = handler;
        }
      });
      Assert.Contains("Sent to 'orders': new order", log);
      Assert.True(stopped);
      Assert.Contains("alertName", handled.Single().InnerException.Message);
    }

    private static string Caption(string option)
    {
      return typeof(OracleSchemaExportOptionGroup).GetField(option).GetCustomAttributes<StringResourceAttribute>().First(a => !(a is FullDescriptionAttribute)).GetValue();
    }

    [Fact]
    public void DdlOptionPageSetsEachOptionInTheSchemaExportAndGenerateScriptAsGroupsThatHaveIt()
    {
      IOptionGroup export = null;
      IOptionGroup generate = null;
      TestHost.Run(() =>
      {
        ((CommandService)ServiceManager.Commands).Add("SchemaExport", "SchemaExport", "Database", "Schema Export", "Schema Export", -1);
        ((OptionService)ServiceManager.Options).AddOptionGroup("OracleSchemaExportWizard", new OracleSchemaExportOptionGroup { IncludeConnectCommand = true });
        ((OptionService)ServiceManager.Options).AddOptionGroup("OracleGenerateScriptAs", new OracleGenerateScriptAsOptionGroup());
        using (OracleProfileDdlOptionsControl page = new OracleProfileDdlOptionsControl())
        {
          Assert.True(page.IsPageAvailable);
          page.LoadToControls();
          System.Windows.Forms.CheckedListBox list = (System.Windows.Forms.CheckedListBox)page.Controls.Find("optionList", true)[0];
          Assert.True(list.GetItemChecked(list.Items.IndexOf(Caption("IncludeConnectCommand"))));
          list.SetItemChecked(list.Items.IndexOf(Caption("IncludeConnectCommand")), false);
          list.SetItemChecked(list.Items.IndexOf(Caption("IncludePurge")), true);
          page.ApplyChanges();
        }
        export = ServiceManager.Options.GetOptionGroup("OracleSchemaExportWizard");
        generate = ServiceManager.Options.GetOptionGroup("OracleGenerateScriptAs");
      });
      Assert.False(export.GetValue<bool>("IncludeConnectCommand"));
      Assert.True(export.GetValue<bool>("IncludePurge"));
      Assert.True(generate.GetValue<bool>("IncludePurge"));
      Assert.False(generate.IsOptionSupported("IncludeConnectCommand"));
    }

    [Fact]
    public void SchemaImportRunsTheScriptIntoTheGivenSchemaWithoutItsSchemaSwitch()
    {
      const string Schema = "sytator_tools_hr";
      string script = Path.GetTempFileName();
      File.WriteAllText(script, "-- HR\r\nALTER SESSION SET CURRENT_SCHEMA = \"HR\";\r\nCREATE TABLE dept (id NUMERIC(4) PRIMARY KEY,\r\n  name VARCHAR(30));\r\nINSERT INTO dept VALUES (10, 'ACCOUNTING');\r\n");
      TestOracle.Execute("DROP SCHEMA IF EXISTS " + Schema + " CASCADE", "CREATE SCHEMA " + Schema, "DROP SCHEMA IF EXISTS " + Schema + "2 CASCADE", "CREATE SCHEMA " + Schema + "2");
      int imported = -1;
      int executed = -1;
      string warning = null;
      bool finished = false;
      string[] pages = null;
      try
      {
        TestHost.Run(() =>
        {
          IIocContainerBuilder builder = ((IIocContainerBuilder)ServiceManager.GetService<IIocContainer>()).CreateContainer(Devart.SytaTor.Constants.OracleProviderId);
          builder.Register<OracleRestore, Restore>();
          builder.RegisterSingletone<OracleProviderFactory, System.Data.Common.DbProviderFactory>();
          imported = Run(new OracleSchemaImportCommandLineProvider(), "/schemaimport", "/connection:" + TestOracle.ConnectionString, "/schema:" + Schema, "/inputfile:" + script);
          executed = Run(new OracleExecuteCommandLineProvider(), "/execute", "/connection:" + TestOracle.ConnectionString, "/inputfile:" + script);
          using (OracleExecuteScriptWizard wizard = new OracleExecuteScriptWizard())
            warning = ((ExecuteScriptConnectionPage)wizard.Pages.Single()).WarningText;
          using (OracleSchemaImportWizard wizard = new OracleSchemaImportWizard())
          {
            pages = wizard.Pages.Select(p => p.Id).ToArray();
            ExecuteScriptConnectionPage page = (ExecuteScriptConnectionPage)wizard.Pages[0];
            Assert.Equal(warning, page.WarningText);
            page.Controls.Find("edConnection", true)[0].Text = TestOracle.ConnectionString;
            page.Controls.Find("edDatabase", true)[0].Text = Schema + "2";
            page.Controls.Find("edFileName", true)[0].Text = script;
            wizard.ShowPage(2, true);
            finished = wizard.Finish();
          }
        });
        Assert.Equal(0, imported);
        Assert.Equal(103, executed);
        Assert.Equal(OracleSR.WarningExecuteToSchema, warning);
        Assert.Equal(new[] { "PageSchemaConnection", "PageProgress", "PageFinish" }, pages);
        Assert.True(finished);
        using (OracleConnection connection = new OracleConnection(TestOracle.ConnectionString))
        {
          connection.Open();
          Assert.Equal("ACCOUNTING", new OracleCommand("SELECT name FROM " + Schema + ".dept WHERE id = 10", connection).ExecuteScalar());
          Assert.Equal("ACCOUNTING", new OracleCommand("SELECT name FROM " + Schema + "2.dept WHERE id = 10", connection).ExecuteScalar());
        }
      }
      finally
      {
        TestOracle.Execute("DROP SCHEMA IF EXISTS " + Schema + " CASCADE", "DROP SCHEMA IF EXISTS " + Schema + "2 CASCADE");
        File.Delete(script);
      }
    }

    [Fact]
    public void SchemaExportWritesTheTablesDdlAndDataThatSchemaImportRunsIntoAnotherSchema()
    {
      const string Schema = "sytator_tools_exp";
      string ddl = Path.GetTempFileName();
      string data = Path.GetTempFileName();
      TestOracle.Execute("DROP SCHEMA IF EXISTS " + Schema + " CASCADE", "CREATE SCHEMA " + Schema, "DROP SCHEMA IF EXISTS " + Schema + "2 CASCADE", "CREATE SCHEMA " + Schema + "2",
        "CREATE TABLE " + Schema + ".\"EMP\" (\"ID\" NUMERIC(4) NOT NULL, \"NAME\" VARCHAR(30), \"HIRED\" TIMESTAMP(0))", "CREATE UNIQUE INDEX \"EMP_ID\" ON " + Schema + ".\"EMP\" (\"ID\")",
        "INSERT INTO " + Schema + ".\"EMP\" VALUES (7, 'O''NEIL', NULL), (8, 'KING', NULL)");
      int[] results = null;
      try
      {
        TestHost.Run(() =>
        {
          IIocContainerBuilder root = (IIocContainerBuilder)ServiceManager.GetService<IIocContainer>();
          new IocModuleRegistration().Register(root);
          Assert.IsNotType<OracleRestore>(((IIocContainer)root).Resolve<Restore>());
          IIocContainerBuilder builder = root.CreateContainer(Devart.SytaTor.Constants.OracleProviderId);
          builder.Register<OracleServerInformation, IServerInformation>();
          builder.RegisterSingletone<OracleDbObjectCache, Devart.SytaTor.DbObjects.IDbObjectCache>();
          builder.RegisterSingletone<OracleProviderFactory, System.Data.Common.DbProviderFactory>();
          OracleSchemaExportOptionGroup options = new OracleSchemaExportOptionGroup();
          ((OptionService)ServiceManager.Options).AddOptionGroup("OracleSchemaExportWizard", options);
          options.IncludeUseDatabase = options.IncludeConnectCommand = options.DisableConstraints = options.UseSchemaNamePrefix = false;
          options.InsertCommit = true;
          options.InsertCommitAfter = 1;
          options.GeneateScriptType = GeneateScriptType.OnlySchema;
          int schema = Run(new OracleSchemaExportCommandLineProvider(), "/schemaexport", "/connection:" + TestOracle.ConnectionString, "/schema:" + Schema, "/outputfile:" + ddl);
          options.GeneateScriptType = GeneateScriptType.OnlyData;
          int rows = Run(new OracleSchemaExportCommandLineProvider(), "/schemaexport", "/connection:" + TestOracle.ConnectionString, "/schema:" + Schema, "/outputfile:" + data);
          results = new[] { schema, rows, Run(new OracleSchemaImportCommandLineProvider(), "/schemaimport", "/connection:" + TestOracle.ConnectionString, "/schema:" + Schema + "2", "/inputfile:" + ddl),
            Run(new OracleSchemaImportCommandLineProvider(), "/schemaimport", "/connection:" + TestOracle.ConnectionString, "/schema:" + Schema + "2", "/inputfile:" + data) };
        });
        Assert.Equal(new[] { 0, 0, 0, 0 }, results);
        Assert.Contains("CREATE TABLE \"EMP\" (\n  \"ID\" NUMBER(4) NOT NULL,\n  \"NAME\" VARCHAR2(30),\n  \"HIRED\" DATE\n);\nCREATE UNIQUE INDEX \"EMP_ID\" ON \"EMP\" (\"ID\");", File.ReadAllText(ddl).Replace("\r\n", "\n"));
        Assert.DoesNotContain("INSERT", File.ReadAllText(ddl));
        Assert.Contains("INSERT INTO \"EMP\"(\"ID\", \"NAME\", \"HIRED\") VALUES (7, 'O''NEIL', NULL);\nCOMMIT;", File.ReadAllText(data).Replace("\r\n", "\n"));
        using (OracleConnection connection = new OracleConnection(TestOracle.ConnectionString))
        {
          connection.Open();
          Assert.Equal("O'NEIL", new OracleCommand("SELECT \"NAME\" FROM " + Schema + "2.\"EMP\" WHERE \"ID\" = 7", connection).ExecuteScalar());
          Assert.Equal(1L, new OracleCommand("SELECT count(*) FROM pg_indexes WHERE schemaname = '" + Schema + "2' AND indexname = 'EMP_ID'", connection).ExecuteScalar());
        }
      }
      finally
      {
        TestOracle.Execute("DROP SCHEMA IF EXISTS " + Schema + " CASCADE", "DROP SCHEMA IF EXISTS " + Schema + "2 CASCADE");
        File.Delete(ddl);
        File.Delete(data);
      }
    }

    [Fact]
    public void SchemaExportWizardWritesTheTablesTickedOnItsObjectsPageWithItsOptionsOnFinish()
    {
      const string Schema = "sytator_tools_wiz";
      string ddl = Path.GetTempFileName();
      TestOracle.Execute("DROP SCHEMA IF EXISTS " + Schema + " CASCADE", "CREATE SCHEMA " + Schema,
        "CREATE TABLE " + Schema + ".\"EMP\" (\"ID\" NUMERIC(4) NOT NULL)", "CREATE TABLE " + Schema + ".\"DEPT\" (\"ID\" NUMERIC(2) NOT NULL)");
      StudioConnection connection = new StudioConnection { Name = "hr", Provider = Devart.SytaTor.Constants.OracleProviderId, ConnectionString = TestOracle.ConnectionString };
      string[] pages = null, tables = null;
      bool finished = false;
      try
      {
        TestHost.Run(() =>
        {
          IIocContainerBuilder root = (IIocContainerBuilder)ServiceManager.GetService<IIocContainer>();
          new IocModuleRegistration().Register(root);
          IIocContainerBuilder builder = root.CreateContainer(Devart.SytaTor.Constants.OracleProviderId);
          builder.Register<OracleServerInformation, IServerInformation>();
          builder.RegisterSingletone<OracleDbObjectCache, Devart.SytaTor.DbObjects.IDbObjectCache>();
          builder.RegisterSingletone<OracleProviderFactory, System.Data.Common.DbProviderFactory>();
          OracleSchemaExportOptionGroup options = new OracleSchemaExportOptionGroup();
          ((OptionService)ServiceManager.Options).AddOptionGroup("OracleSchemaExportWizard", options);
          options.GeneateScriptType = GeneateScriptType.OnlySchema;
          DataConnectionUtils.Connections.Add(connection);
          using (OracleSchemaExportWizard wizard = new OracleSchemaExportWizard())
          {
            wizard.SetProperty("ConnectionSupport", connection.ConnectionSupport);
            pages = wizard.Pages.Select(p => p.Id).ToArray();
            wizard.ShowPage(0, true);
            wizard.Pages[0].Controls.Find("edDatabase", true)[0].Text = Schema;
            wizard.Pages[0].Controls.Find("edFileName", true)[0].Text = ddl;
            wizard.ShowPage(1, true);
            System.Windows.Forms.TreeView tree = wizard.Pages[1].Controls.Find("objectSelectControl", true)[0].Controls.OfType<System.Windows.Forms.TreeView>().Single();
            tables = tree.Nodes.Cast<System.Windows.Forms.TreeNode>().Select(n => n.Text).OrderBy(n => n).ToArray();
            tree.Nodes.Cast<System.Windows.Forms.TreeNode>().Single(n => n.Text == "EMP").Checked = true;
            wizard.ShowPage(2, true);
            System.Windows.Forms.CheckedListBox ddlOptions = (System.Windows.Forms.CheckedListBox)wizard.Pages[2].Controls.Find("lbOptions", true)[0];
            ddlOptions.SetItemChecked(ddlOptions.Items.IndexOf("GenerateComments"), true);
            wizard.ShowPage(4, true);
            finished = wizard.Finish();
          }
          Assert.True(options.GenerateComments);
        });
        Assert.Equal(new[] { "PageSchemaConnection", "PageSchemaMode", "PageDdlOptions", "PageProgress", "PageFinish" }, pages);
        Assert.Equal(new[] { "DEPT", "EMP" }, tables);
        Assert.True(finished);
        string script = File.ReadAllText(ddl);
        Assert.Contains("CREATE TABLE \"EMP\"", script);
        Assert.DoesNotContain("DEPT", script);
        Assert.Contains(OracleSR.CommentUse, script);
      }
      finally
      {
        DataConnectionUtils.Connections.Remove(connection);
        TestOracle.Execute("DROP SCHEMA IF EXISTS " + Schema + " CASCADE");
        File.Delete(ddl);
      }
    }

    [Fact]
    public void SchemaExportCommandsOfTheModuleOpenTheSchemaExportWizardOnTheSchemaOrTheDefaultOracleConnection()
    {
      StudioConnection connection = new StudioConnection { Name = "hr", Provider = Devart.SytaTor.Constants.OracleProviderId, ConnectionString = TestOracle.ConnectionString };
      List<object> wizardConnections = new List<object>();
      List<string> schemas = new List<string>();
      try
      {
        TestHost.Run(() =>
        {
          IIocContainerBuilder root = (IIocContainerBuilder)ServiceManager.GetService<IIocContainer>();
          new IocModuleRegistration().Register(root);
          root.CreateContainer(Devart.SytaTor.Constants.OracleProviderId);
          ((OptionService)ServiceManager.Options).AddOptionGroup("OracleSchemaExportWizard", new OracleSchemaExportOptionGroup());
          DataConnectionUtils.Connections.Add(connection);
          new OracleSchemaToolsModule().Attach(StudioShell.Current);
          foreach (string command in new[] { "SchemaExport", "SchemaExportMenu" })
          {
            Tests.Studio.StudioCommandsTests.WhenShown(f => f is OracleSchemaExportWizard, f =>
            {
              wizardConnections.Add(((System.Windows.Forms.ComboBox)f.Controls.Find("cbConnection", true)[0]).SelectedItem);
              schemas.Add(f.Controls.Find("edDatabase", true)[0].Text);
              f.Close();
            });
            Assert.Equal(CommandStatus.Ok, StudioShell.Current.CommandTarget.InvokeCommand(ServiceManager.Commands.FindCommand(command, "SchemaExport"), new OracleSchema { Name = "HR", ConnectionSupport = connection.ConnectionSupport }));
          }
        });
        Assert.Equal(new[] { "HR", "" }, schemas);
        Assert.Equal(new object[] { connection, connection }, wizardConnections);
      }
      finally
      {
        DataConnectionUtils.Connections.Remove(connection);
      }
    }
  }
}
