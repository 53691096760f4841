using System;
using System.Collections.Generic;
using System.Data.Common;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Devart.Shell.UI.XtraEditors;
using Devart.Shell.Wizards;
using Devart.SytaTor.SchemaTools.SqlServer.Wizards;
using bs;
using Devart.Data.MySql;
using Devart.Shell;
using Devart.Shell.Studio;
using Devart.SytaTor;
using Devart.SytaTor.ScriptExecution.SqlServer;
using Devart.SytaTor.SchemaTools;
using Devart.SytaTor.SchemaTools.SqlServer;
using Devart.SytaTor.Studio;
using ed;
using Ionic.Zip;
using Tests.DataGeneration;
using Xunit;

namespace Tests.SqlServer
{
  public class ExecuteScriptTests : IDisposable
  {
    private const string Unreachable = "/connection:Data Source=127.0.0.1,1;Connect Timeout=2";
    private const string Database = "sytator_exec_restore";
    private readonly string folder = Path.Combine(Path.GetTempPath(), "sytator_exec_" + Guid.NewGuid().ToString("N"));

    public ExecuteScriptTests()
    {
      Directory.CreateDirectory(folder);
    }

    public void Dispose()
    {
      Directory.Delete(folder, true);
    }

    private static int Run(out string error, params string[] args)
    {
      ProductInfoProvider productInfo = new ProductInfoProvider();
      string name = productInfo.GetString(ProductInfoString.ProductName);
      TextWriter console = Console.Error;
      StringWriter writer = new StringWriter();
      Console.SetError(writer);
      try
      {
        using (DataGeneratorShell shell = new DataGeneratorShell(new StudioInitParameters(productInfo) { ApplicationName = name, MainFormCaption = name }))
          return shell.Run(args);
      }
      finally
      {
        Console.SetError(console);
        error = writer.ToString();
        ServiceManager.SyncInvoke = null;
      }
    }

    private string Zip(string name, string password, params string[] entries)
    {
      string file = Path.Combine(folder, name);
      using (ZipFile zip = new ZipFile())
      {
        zip.Password = password;
        for (int i = 0; i < entries.Length; i += 2)
          zip.AddEntry(entries[i], entries[i + 1].StartsWith("N'") ? Concat(Encoding.Unicode.GetPreamble(), Encoding.Unicode.GetBytes(entries[i + 1])) : Encoding.UTF8.GetBytes(entries[i + 1]));
        zip.Save(file);
      }
      return file;
    }

    private static byte[] Concat(byte[] first, byte[] second)
    {
      byte[] result = new byte[first.Length + second.Length];
      first.CopyTo(result, 0);
      second.CopyTo(result, first.Length);
      return result;
    }

    [Fact]
    public void ExecuteCommandLineEndsWithTheProgramsMessagesAndExitCodes()
    {
      string script = Path.Combine(folder, "script.sql");
      File.WriteAllText(script, "SELECT 1\r\nGO\r\n");
      string error;

      Assert.Equal(10, Run(out error, "/execute", Unreachable, "/inputfile:" + Path.Combine(folder, "missing.sql")));
      Assert.Contains("missing.sql", error);
      Assert.Equal(106, Run(out error, "/execute", Unreachable, "/inputfile:" + Zip("two.zip", null, "a.sql", "SELECT 1", "b.sql", "SELECT 2")));
      Assert.Contains(DbErrorsRes.ErrorSeveralSqlInArchive, error);
      Assert.Equal(10, Run(out error, "/execute", Unreachable, "/inputfile:" + script, "/createdatabase"));
      Assert.Contains(DbErrorsRes.RequiredCmdLineOptionDatabase, error);
      Assert.Equal(40, Run(out error, "/execute", Unreachable, "/inputfile:" + script, "/database:shop", "/cb"));
      Assert.NotEqual(string.Empty, error);
    }

    [Fact]
    public void RestoreReadsTheZippedScriptWithItsPasswordAndEncoding()
    {
      Restore restore = new RestoreOperation { FileName = Zip("one.zip", "secret", "readme.txt", "not a script", "shop.sql", "N'Grüße'") };
      Assert.Throws<MessageException>(() => restore.ReadScript());
      restore.Password = "wrong";
      Assert.Throws<MessageException>(() => restore.ReadScript());
      restore.Password = "secret";
      Assert.Equal("N'Grüße'", restore.ReadScript());
    }

    private class MariaDbRestore : Restore
    {
      public override DbConnection CreateConnection(string connectionString)
      {
        return new MySqlConnection(connectionString);
      }
    }

    [Fact]
    public void TheEngineRunsTheGoBatchesAndStopsOrGoesOnAfterAnError()
    {
      const string Script = "CREATE TABLE t (a INT)\r\nGO\r\nINSERT INTO t VALUES (1)\r\n  go  \r\nINSERT INTO missing VALUES (2)\r\nGO\r\nINSERT INTO t VALUES (3)\r\n";
      Assert.Equal(new[] { "CREATE TABLE t (a INT)", "INSERT INTO t VALUES (1)", "INSERT INTO missing VALUES (2)", "INSERT INTO t VALUES (3)" },
        new RestoreOperation().SplitBatches(Script).Select(b => b.Trim()));
      TestMySql.Execute("DROP DATABASE IF EXISTS " + Database);
      try
      {
        using (Restore restore = new MariaDbRestore { ConnectionString = TestMySql.ConnectionString, Database = Database, CreateDbIfNotExists = true, ErrorHandlingMode = ErrorHandlingMode.Ignore })
        {
          restore.Connect();
          Assert.Equal(1, restore.Execute(Script));
        }
        Assert.Equal(2, TestMySql.Query("SELECT a FROM " + Database + ".t").Count);
        TestMySql.Execute("DROP TABLE " + Database + ".t");
        using (Restore restore = new MariaDbRestore { ConnectionString = TestMySql.ConnectionString, Database = Database })
        {
          restore.Connect();
          Assert.ThrowsAny<DbException>(() => restore.Execute(Script));
        }
        Assert.Single(TestMySql.Query("SELECT a FROM " + Database + ".t"));
      }
      finally
      {
        TestMySql.Execute("DROP DATABASE IF EXISTS " + Database);
      }
    }

    [Fact]
    public void ScriptCommandLineTextHoldsTheWizardSettings()
    {
      IocContainer container = new IocContainer();
      container.SetDefaultNativeContainer();
      new IocModuleRegistration().Register(container);
      SchemaExportCommandLineParameters parameters = new SchemaExportCommandLineParameters
      {
        Connection = new DataConnectionSupport(Devart.SytaTor.Constants.SqlProviderId, "Data Source=srv;Initial Catalog=shop"),
        DatabaseName = "shop",
        OutputFile = Path.Combine(folder, "shop schema.sql")
      };
      SchemaExportCmdEditorBuilder builder = container.Resolve<SchemaExportCmdEditorBuilder>(container, parameters);
      Assert.Equal("script", builder.MainAttributeName);
      string text = builder.GetCmdText();
      Assert.Equal("/script /connection:\"Data Source=srv;Initial Catalog=shop\" /database:\"shop\" /outputfile:\"" + parameters.OutputFile + "\"", text);

      StudioCommandLine commandLine = new StudioCommandLine(new[] { "/script", "/connection:Data Source=srv;Initial Catalog=shop", "/database:shop", "/outputfile:" + parameters.OutputFile });
      Assert.Equal("script", commandLine.Argument);
      Assert.Equal(new[] { "Data Source=srv;Initial Catalog=shop", "shop", parameters.OutputFile }, commandLine.Options.Select(o => o.Value));
    }

    [Fact]
    public void ExecuteScriptCommandOpensTheWizardWhosePageReadsTheZippedScriptWithItsPasswordAndEncoding()
    {
      string zip = Zip("shop.zip", "secret", "shop.sql", "N'Grüße'");
      string[] databaseMenu = null;
      string[] toolbar = null;
      bool finishBefore = true;
      Encoding encoding = null;
      string password = null;
      string sqlFileName = null;
      bool finished = true;
      string error = null;
      TestHost.Run(() =>
      {
        MainForm form = StudioShell.Current.MainForm;
        databaseMenu = ((ToolStripMenuItem)form.MainMenu.Items.Cast<ToolStripItem>().First(i => i.Text == "&Database")).DropDownItems.Cast<ToolStripItem>().Select(i => i.Text).ToArray();
        toolbar = form.Controls.OfType<ToolStrip>().First(t => t.Name == "ToolbarStandard").Items.Cast<ToolStripItem>().Select(i => i.Text).ToArray();
        DriveExecuteScriptWizard(editor =>
        {
          editor.Controls.Find("edStringValue", true).Single().Text = "secret";
          ((DevExpress.XtraEditors.SimpleButton)editor.Controls.Find("btOk", true).Single()).PerformClick();
        }, wizard =>
        {
          WizardPage page = wizard.CurrentPage;
          finishBefore = wizard.Controls.Find("finishButton", true).Single().Enabled;
          DButtonEdit file = (DButtonEdit)page.Controls.Find("edFileName", true).Single();
          file.EditValue = zip;
          file.DataBindings["EditValue"].WriteValue();
          encoding = wizard.FileEncoding;
          password = wizard.Password;
          sqlFileName = page.Controls.Find("lbSqlFileName", true).Single().Text;
          Control connection = page.Controls.Find("cbConnection", true).Single();
          connection.Text = "Data Source=127.0.0.1,1;Connect Timeout=2";
          connection.DataBindings["Text"].WriteValue();
          finished = wizard.Finish();
          error = wizard.Controls.Find("errorLabel", true).Single().Text;
        });
      });

      Assert.Contains("E&xecute Script...", databaseMenu);
      Assert.Contains("E&xecute Script...", toolbar);
      Assert.False(finishBefore);
      Assert.Equal(Encoding.Unicode.CodePage, encoding.CodePage);
      Assert.Equal("secret", password);
      Assert.Equal("shop.sql", sqlFileName);
      Assert.False(finished);
      Assert.NotEqual(string.Empty, error);
    }

    [Fact]
    public void CancellingThePasswordOfAZippedScriptLeavesItWithoutAPassword()
    {
      string zip = Zip("shop.zip", "secret", "shop.sql", "select 1;");
      string password = null;
      TestHost.Run(() => DriveExecuteScriptWizard(
        editor => ((DevExpress.XtraEditors.SimpleButton)editor.Controls.Find("btCancel", true).Single()).PerformClick(),
        wizard =>
        {
          ((DButtonEdit)wizard.CurrentPage.Controls.Find("edFileName", true).Single()).EditValue = zip;
          password = wizard.Password;
        }));

      Assert.Equal(string.Empty, password);
    }

    private static void DriveExecuteScriptWizard(Action<Form> answerPassword, Action<SqlExecuteScriptWizard> drive)
    {
      ServiceManager.Events.GetEvent<LicenseInfoEvent>().Publish(new LicenseInfoEventArgs("u", "e", null, false, true, null, null, false, null));
      ((IFeaturesContainer)ServiceManager.Features).AddFeature("ZipSupport");
      EventHandler password = null;
      password = (s, e) =>
      {
        Form editor = Application.OpenForms.OfType<Devart.Shell.Controls.CustomValueEditor>().FirstOrDefault();
        if (editor == null || !editor.Visible)
          return;
        Application.Idle -= password;
        answerPassword(editor);
      };
      EventHandler open = null;
      open = (s, e) =>
      {
        SqlExecuteScriptWizard wizard = Application.OpenForms.OfType<SqlExecuteScriptWizard>().FirstOrDefault();
        if (wizard == null || !wizard.Visible)
          return;
        Application.Idle -= open;
        Application.Idle += password;
        drive(wizard);
        wizard.Close();
      };
      Application.Idle += open;
      ServiceManager.Commands.InvokeCommand("ExecuteScript", "ScriptExecution");
    }

    [Fact]
    public void ScriptCommandLineEndsWithItsExitCodesForABadConnectionStringAndAnUnreachableServer()
    {
      IocContainer root = new IocContainer();
      root.SetDefaultNativeContainer();
      new IocModuleRegistration().Register(root);
      ServiceManager.RegisterService<IIocContainer>(root);
      TextWriter console = Console.Error;
      Console.SetError(new StringWriter());
      try
      {
        string output = "/outputfile:" + Path.Combine(folder, "shop.sql");
        Assert.Equal(15, RunScriptProvider("/script", "/connection:Server=srv;Colour=red", "/database:shop", output));
        Assert.Equal(40, RunScriptProvider("/script", Unreachable, "/database:shop", output));
        Assert.Throws<Devart.Shell.Core.CommandLine.CommandLineUsageException>(() => RunScriptProvider("/script", Unreachable, "/database:shop"));
      }
      finally
      {
        Console.SetError(console);
        ServiceManager.UnloadAllServices(true);
      }
    }

    private static int RunScriptProvider(params string[] args)
    {
      StudioCommandLine commandLine = new StudioCommandLine(args);
      ICommandLineProvider provider = new App.SqlServer.Export.SchemaExportScriptCommandLineProvider();
      provider.Initialize(commandLine);
      provider.ValidateCommamdLine(commandLine);
      return provider.DoWork(commandLine);
    }
  }
}
