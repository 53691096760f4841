using System;
using System.IO;
using System.Linq;
using Devart.Shell;
using Devart.Shell.Studio;
using Devart.SytaTor;
using Devart.SytaTor.Oracle;
using Devart.SytaTor.SchemaTools.Oracle;
using Devart.SytaTor.Wizards.Export;
using Xunit;

namespace Tests.Oracle
{
  public class UtilityExportWizardTests
  {
    private static string CreateOracleHome(string utility)
    {
      string folder = Path.Combine(Path.GetTempPath(), "sytator_utility_" + Guid.NewGuid().ToString("N"));
      Directory.CreateDirectory(Path.Combine(folder, "bin"));
      File.WriteAllText(Path.Combine(folder, "bin", utility), string.Empty);
      File.Copy(typeof(Devart.Data.Oracle.OracleConnection).Assembly.Location, Path.Combine(folder, "bin", "oci.dll"));
      Environment.SetEnvironmentVariable("ORACLE_HOME", folder);
      return folder;
    }

    [Fact]
    public void ExportUtilityWizardWritesTheParfileOfEachModeAndReportsThatExpCannotStart()
    {
      string oracleHome = Environment.GetEnvironmentVariable("ORACLE_HOME");
      string folder = CreateOracleHome("exp.exe");
      try
      {
        TestHost.Run(() =>
        {
          string parfile = Path.Combine(folder, "exp.par");
          foreach (Modes mode in new[] { Modes.User, Modes.Full, Modes.Table })
          {
            using (UtilityExportWizard wizard = new UtilityExportWizard())
            {
              wizard.SetProperty("ConnectionSupport", new StudioConnection { Name = "hr", Provider = Devart.SytaTor.Constants.OracleProviderId, ConnectionString = TestOracle.ConnectionString }.ConnectionSupport);
              Assert.Equal("sytator", wizard.UserId);
              Assert.Equal("127.0.0.1", wizard.Server);
              wizard.SetPaths(Path.Combine(folder, "exp.dmp"), parfile);
              wizard.Mode = mode;
              wizard.Users = "\"HR\"";
              wizard.Tables = "\"HR\".\"EMP\"";
              wizard.WhereOptions = "WHERE ROWNUM < 10";
              wizard.ExportParameters = Parameters.Rows | Parameters.Grants;
              wizard.Finish();
              string[] lines = File.ReadAllLines(parfile);
              Assert.Equal("USERID='sytator/sytator@127.0.0.1'", lines[0]);
              Assert.Equal(mode == Modes.Full ? "FULL=Y" : mode == Modes.User ? "OWNER=(\"HR\")" : "TABLES=(\"HR\".\"EMP\")", lines[1]);
              Assert.Equal(mode == Modes.Table, lines.Contains("QUERY=\"WHERE ROWNUM < 10\""));
              Assert.Contains("ROWS=Y", lines);
              Assert.Contains("GRANTS=Y", lines);
              Assert.Contains("INDEXES=N", lines);
              Assert.StartsWith(string.Format(OracleSR.ExpFailCompleteLabel, OracleSR.ErrorStartExportUtility), wizard.LabelText);
              Assert.True(ServiceManager.Output.Window.Visible);
              Assert.Contains(OracleSR.ExportStarted, ((OutputToolWindowControl)((IToolWindow)ServiceManager.Output.Window).HostedControl).OutputText);
            }
          }
        });
      }
      finally
      {
        Environment.SetEnvironmentVariable("ORACLE_HOME", oracleHome);
        Directory.Delete(folder, true);
      }
    }

    [Fact]
    public void QueryDialogHostsTheSqlEditorWithItsScopeAndCompletionHelper()
    {
      TestHost.Run(() =>
      {
        IDataConnectionSupport connection = new StudioConnection { Name = "hr", Provider = Devart.SytaTor.Constants.OracleProviderId, ConnectionString = TestOracle.ConnectionString }.ConnectionSupport;
        using (q3on.ExportQueryForm form = new q3on.ExportQueryForm(connection))
        {
          form.Show();
          ICodeEditor editor = Assert.IsAssignableFrom<ICodeEditor>(form.edQuery);
          Assert.Same(form, form.edQuery.Parent);
          Assert.IsType<Devart.SytaTor.SqlComplete.DbSource>(editor.Source);
          Assert.Equal(form.ActiveScope, editor.Source.Moniker);
          Assert.Equal(new[] { form.ActiveScope, Devart.SytaTor.SqlComplete.SqlCompleteUtils.GetConnectionScopeMoniker(connection) }, form.LegalScopes);
          Assert.Same(form, ((IPropertyProvider)editor).GetProperty("SqlCompleteEnvironment"));
          Assert.Equal(connection.Database, Devart.SytaTor.SqlComplete.SqlCompleteUtils.GetServerScope(form.LegalScopes[1]));
          form.edQuery.Text = "WHERE ROWNUM < 10";
          form.Close();
          Assert.Null(((IPropertyProvider)editor).GetProperty("SqlCompleteEnvironment"));
        }
      });
    }

    [Fact]
    public void ImportUtilityWizardWritesTheParfileOfItsUsersAndReportsThatImpCannotStart()
    {
      string oracleHome = Environment.GetEnvironmentVariable("ORACLE_HOME");
      string folder = CreateOracleHome("imp.exe");
      try
      {
        TestHost.Run(() =>
        {
          using (ImportWizard wizard = new ImportWizard())
          {
            wizard.SetProperty("ConnectionSupport", new StudioConnection { Name = "hr", Provider = Devart.SytaTor.Constants.OracleProviderId, ConnectionString = TestOracle.ConnectionString }.ConnectionSupport);
            string parfile = Path.Combine(folder, "imp.par");
            wizard.SetPaths(Path.Combine(folder, "exp.dmp"), parfile, string.Empty);
            wizard.Mode = Modes.User;
            wizard.FromUser = "HR";
            wizard.ToUser = "SCOTT";
            wizard.Options = Parameters.Rows | Parameters.Ignore;
            wizard.Finish();
            string[] lines = File.ReadAllLines(parfile);
            Assert.Equal(new[] { "USERID='sytator/sytator@127.0.0.1'", "FROMUSER=HR", "TOUSER=SCOTT" }, lines.Take(3));
            Assert.Contains("ROWS=Y", lines);
            Assert.Contains("IGNORE=Y", lines);
            Assert.Contains("GRANTS=N", lines);
            Assert.StartsWith(string.Format(OracleSR.ImpFailCompleteLabel, OracleSR.ErrorStartImportUtility), wizard.ExecutionMessage);
            Assert.Contains(OracleSR.ImportStarted, ((OutputToolWindowControl)((IToolWindow)ServiceManager.Output.Window).HostedControl).OutputText);
          }
        });
      }
      finally
      {
        Environment.SetEnvironmentVariable("ORACLE_HOME", oracleHome);
        Directory.Delete(folder, true);
      }
    }
  }
}
