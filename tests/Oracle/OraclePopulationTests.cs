using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Devart.Data.Oracle;
using DevExpress.XtraEditors;
using Devart.Shell;
using Devart.Shell.Studio;
using Devart.SytaTor;
using Devart.SytaTor.DataGeneration;
using Devart.SytaTor.DataGeneration.Interfaces;
using Devart.SytaTor.DataGeneration.Views;
using Devart.SytaTor.DbObjects;
using Devart.SytaTor.DataGeneration.Oracle.Options;
using Devart.SytaTor.DataGeneration.Oracle.Views;
using Devart.SytaTor.Oracle;
using Devart.SytaTor.Studio;
using Xunit;
using ed;

namespace Tests.Oracle
{
  public class OraclePopulationTests : IDisposable
  {
    private const string Schema = "sytator_oracle_pop";

    private const string Directory = "SYTATOR_I15_LOBS";

    private readonly string file = Path.Combine(Path.GetTempPath(), "sytator_oracle_" + Guid.NewGuid().ToString("N") + ".dgen");

    public OraclePopulationTests()
    {
      TestOracle.Execute(
        "DROP SCHEMA IF EXISTS " + Schema + " CASCADE",
        "CREATE SCHEMA " + Schema,
        "CREATE TABLE " + Schema + ".customers (id numeric(10,0) NOT NULL PRIMARY KEY, name varchar(30), memo text)",
        "DELETE FROM sys.all_directories WHERE directory_name = '" + Directory + "'",
        "CREATE TABLE " + Schema + ".orders (id numeric(10,0) NOT NULL PRIMARY KEY, customer_id numeric(10,0) NOT NULL REFERENCES " + Schema + ".customers, price numeric(8,2), note varchar(40), placed timestamp(0), stamped timestamp(3), zoned timestamptz(6), term interval year to month, wait interval day to second(2))",
        "CREATE FUNCTION " + Schema + ".stamp() RETURNS trigger LANGUAGE plpgsql AS 'BEGIN RETURN NEW; END'",
        "CREATE TRIGGER orders_stamp BEFORE INSERT ON " + Schema + ".orders FOR EACH ROW EXECUTE FUNCTION " + Schema + ".stamp()");
    }

    public void Dispose()
    {
      TestOracle.Execute("DROP SCHEMA IF EXISTS " + Schema + " CASCADE", "DELETE FROM sys.all_directories WHERE directory_name = '" + Directory + "'");
      File.Delete(file);
    }

    private static List<object[]> Query(string sql)
    {
      List<object[]> rows = new List<object[]>();
      using (OracleConnection connection = new OracleConnection(TestOracle.ConnectionString))
      {
        connection.Open();
        using (OracleCommand command = new OracleCommand(sql, connection))
        using (var reader = command.ExecuteReader())
        {
          while (reader.Read())
          {
            object[] row = new object[reader.FieldCount];
            reader.GetValues(row);
            rows.Add(row);
          }
        }
      }
      return rows;
    }

    private DgDocument CreateProject()
    {
      IocContainer root = new IocContainer();
      root.SetDefaultNativeContainer();
      ServiceManager.RegisterService<IIocContainer>(root);
      new OracleProviderIocRegistration().Register(root);
      new Devart.SytaTor.DataGeneration.Oracle.Module().Attach(null);
      IIocContainer container = ServiceManager.GetContainer(Devart.SytaTor.Constants.OracleProviderId);
      IDataConnectionSupport connection = new DataConnectionSupport(Devart.SytaTor.Constants.OracleProviderId, TestOracle.ConnectionString);
      IDgHelper helper = container.Resolve<IDgHelper>();
      Assert.Contains(Schema, helper.GetDatabaseNames(connection, true));
      DgDocument document = new DgDocument(container, file, Devart.SytaTor.Constants.OracleProviderId, null) { ConnectionString = TestOracle.ConnectionString };
      document.Settings.DatabaseName = Schema;
      foreach (DbTable table in container.Resolve<IDbObjectCache>().GetManager(connection).GetTables(Schema))
        document.AddTable(helper.CreateTable(table));
      return document;
    }

    [Fact]
    public void AProjectFromAnOracleSchemaGetsTheOracleGeneratorsAndGenerateDataFillsItsTable()
    {
      try
      {
        DgDocument document = CreateProject();
        Dictionary<string, Type> options = document.Tables.Single(t => t.Name == "orders").Columns.Where(c => c.Options != null).ToDictionary(c => c.Name, c => c.Options.GetType());
        Assert.Equal(typeof(OracleDateGeneratorOptions), options["placed"]);
        Assert.Equal(typeof(OracleTimestampGeneratorOptions), options["stamped"]);
        Assert.Equal(typeof(OracleTimestampTZGeneratorOptions), options["zoned"]);
        Assert.Equal("YMIntervalGeneratorOptions", options["term"].Name);
        Assert.Equal("DSIntervalGeneratorOptions", options["wait"].Name);
        Assert.Equal(typeof(OracleDecimalGeneratorOptions), options["price"]);
        Assert.True(document.Tables.Single(t => t.Name == "orders").HasInsertTrigger);
        Assert.True(document.Tables.Single(t => t.Name == "orders").Columns.Single(c => c.Name == "id").IsUnique);
        Assert.Equal(typeof(OracleStringGeneratorOptions), options["note"]);
        Dictionary<string, dynamic> columns = document.Tables.Single(t => t.Name == "orders").Columns.Where(c => c.Options != null).ToDictionary(c => c.Name, c => (dynamic)c.Options);
        columns["placed"].MinDate = new DateTime(2001, 1, 1);
        columns["placed"].MaxDate = new DateTime(2001, 12, 31);
        columns["term"].MinYear = 1;
        columns["term"].MaxYear = 2;
        columns["wait"].MinDay = 2;
        columns["wait"].MaxDay = 3;
        document.Save(file);
      }
      finally
      {
        ServiceManager.UnloadAllServices(true);
      }

      Assert.Equal(0, Run("/generatedata", "/projectfile:" + file, "/rows:50"));
      List<object[]> rows = Query("SELECT id, price, note, placed, stamped, zoned, term, wait FROM " + Schema + ".orders");
      Assert.Equal(50, rows.Count);
      Assert.All(rows, r => Assert.Equal(0m, (decimal)r[0] % 1));
      Assert.Equal(50, rows.Select(r => r[0]).Distinct().Count());
      HashSet<object> customers = new HashSet<object>(Query("SELECT id FROM " + Schema + ".customers").Select(r => r[0]));
      Assert.Equal(50, customers.Count);
      Assert.All(Query("SELECT customer_id FROM " + Schema + ".orders"), r => Assert.Contains(r[0], customers));
      Assert.All(rows.Where(r => !(r[1] is DBNull)), r => Assert.InRange((decimal)r[1], -999999.99m, 999999.99m));
      Assert.All(rows.Where(r => !(r[2] is DBNull)), r => Assert.InRange(((string)r[2]).Length, 0, 40));
      Assert.All(rows.Where(r => !(r[3] is DBNull)), r => Assert.Equal(0, ((DateTime)r[3]).Ticks % TimeSpan.TicksPerSecond));
      Assert.All(rows.Where(r => !(r[3] is DBNull)), r => Assert.InRange((DateTime)r[3], new DateTime(2001, 1, 1), new DateTime(2002, 1, 1)));
      Assert.All(rows.Where(r => !(r[6] is DBNull)), r => Assert.InRange(((TimeSpan)r[6]).Days / 30, 12, 35));
      Assert.All(rows.Where(r => !(r[7] is DBNull)), r => Assert.InRange(((TimeSpan)r[7]).Days, 2, 3));
    }

    private static void WhenShown<T>(Action<T> drive) where T : Form
    {
      EventHandler idle = null;
      idle = (s, e) =>
      {
        T form = Application.OpenForms.OfType<T>().FirstOrDefault();
        if (form == null || !form.Visible)
          return;
        Application.Idle -= idle;
        drive(form);
        if (form.Visible)
          form.Close();
      };
      Application.Idle += idle;
    }

    private static T Find<T>(Form form, string name) where T : Control
    {
      return (T)form.Controls.Find(name, true).Single();
    }

    [Fact]
    public void WithAnOracleProjectOpenTheProjectWizardListsTheSchemasAndPopulateDataShowsTheOracleOptionsPageWhichSavesThePickedLobDirectoryAndInsertsTheRows()
    {
      try
      {
        CreateProject().Save(file);
      }
      finally
      {
        ServiceManager.UnloadAllServices(true);
      }
      List<string> schemas = null;
      object options = null, opened = null, created = null;
      string error = null;
      bool pageShown = false;
      TestHost.Run(() =>
      {
        ServiceManager.Events.GetEvent<LicenseInfoEvent>().Publish(new LicenseInfoEventArgs("u", "e", null, false, true, null, null, false, null));
        opened = ServiceManager.Documents.CreateDocument(file, new Devart.Shell.Common.Document.DocumentData());
        ServiceManager.Windows.CreateDocumentWindow((IDocument)opened);
        DataConnectionUtils.Connections.Add(new StudioConnection { Name = "oracle", Provider = Devart.SytaTor.Constants.OracleProviderId, ConnectionString = TestOracle.ConnectionString });
        WhenShown<PropertiesWizard>(wizard =>
        {
          Find<ComboBox>(wizard, "connectionList").SelectedIndex = 0;
          DateTime loaded = DateTime.Now.AddSeconds(30);
          while (!Find<SimpleButton>(wizard, "btnRefresh").Enabled && DateTime.Now < loaded)
            Application.DoEvents();
          Devart.Shell.Controls.CheckColumnGridView gridView = (Devart.Shell.Controls.CheckColumnGridView)Find<DevExpress.XtraGrid.GridControl>(wizard, "gridControl").MainView;
          schemas = Enumerable.Range(0, gridView.RowCount).Select(i => (string)gridView.GetRowCellValue(i, gridView.Columns["SchemaName"])).ToList();
          gridView.SetRowCellValue(schemas.IndexOf(Schema), gridView.Columns["Checked"], true);
          Find<Button>(wizard, "nextButton").PerformClick();
          CheckedListBox tableList = Find<CheckedListBox>(wizard, "tableList");
          for (int i = 0; i < tableList.Items.Count; i++)
            tableList.SetItemChecked(i, true);
          Find<Button>(wizard, "finishButton").PerformClick();
        });
        ServiceManager.Commands.InvokeCommand("DataGenerator", "DataGenerator");
        created = ServiceManager.Documents.FindDocument("DataGeneration1.dgen");
        WhenShown<DataPopulationWizard>(wizard =>
        {
          Find<NumericUpDown>(wizard, "rowsCountEdit").Value = 20;
          Find<Button>(wizard, "nextButton").PerformClick();
          Find<Button>(wizard, "nextButton").PerformClick();
          pageShown = Find<OracleDataPopulationOptionsPage>(wizard, "OracleDataPopulationOptionsPage").Visible;
          Find<CheckEdit>(wizard, "chkSyncLobsViaFiles").Checked = true;
          SimpleButton newLobDir = Find<SimpleButton>(wizard, "btNewLobDir");
          ComboBoxEdit lobDir = Find<ComboBoxEdit>(wizard, "cbLobDir");
          DateTime until = DateTime.Now.AddSeconds(30);
          while ((!newLobDir.Enabled || lobDir.Properties.Items.Count == 0) && DateTime.Now < until)
            Application.DoEvents();
          WhenShown<Devart.SytaTor.DataGeneration.Oracle.NewOracleDirectoryForm>(dialog =>
          {
            Find<TextEdit>(dialog, "edAlias").Text = Directory.ToLowerInvariant();
            Find<TextEdit>(dialog, "ebPath").Text = "/tmp/sytator_oracle_lobs";
            Find<SimpleButton>(dialog, "btOK").PerformClick();
          });
          newLobDir.PerformClick();
          while (lobDir.SelectedIndex < 1 && DateTime.Now < until)
            Application.DoEvents();
          Find<Button>(wizard, "finishButton").PerformClick();
          error = Find<Label>(wizard, "errorLabel").Text;
          options = wizard.Options;
        });
        ServiceManager.Commands.InvokeCommand("PopulateData", "DataGenerator");
      }, configFolder => { });

      Assert.Equal(Devart.SytaTor.Constants.OracleProviderId, Assert.IsType<DgDocument>(opened).Provider);
      Assert.Contains(Schema, schemas);
      DgDocument document = Assert.IsType<DgDocument>(created);
      Assert.Equal(Devart.SytaTor.Constants.OracleProviderId, document.Provider);
      Assert.Equal(typeof(OracleTimestampTZGeneratorOptions), document.Tables.Single(t => t.Name == "orders").Columns.Single(c => c.Name == "zoned").Options.GetType());
      Assert.True(pageShown);
      Assert.Equal(Directory, Assert.IsType<OracleDataSynchronizationOptions>(options).BlobFolderAlias);
      Assert.Equal(string.Empty, error);
      Assert.Equal(20, Query("SELECT id FROM " + Schema + ".orders").Count);
    }

    [Fact]
    public void WithOnlyAnOracleConnectionSavedAndNoDocumentNewDataGenerationOpensTheOracleWizardOnThatConnection()
    {
      StudioConnection connection = new StudioConnection { Name = "oracle", Provider = Devart.SytaTor.Constants.OracleProviderId, ConnectionString = TestOracle.ConnectionString };
      object shown = null, selected = null;
      TestHost.Run(() =>
      {
        ServiceManager.Events.GetEvent<LicenseInfoEvent>().Publish(new LicenseInfoEventArgs("u", "e", null, false, true, null, null, false, null));
        DataConnectionUtils.Connections.Add(connection);
        WhenShown<PropertiesWizard>(wizard =>
        {
          shown = wizard;
          selected = Find<ComboBox>(wizard, "connectionList").SelectedItem;
        });
        ServiceManager.Commands.InvokeCommand("DataGenerator", "DataGenerator");
      }, configFolder => { });

      Assert.Equal("OraclePropertiesWizard", shown.GetType().Name);
      Assert.Same(connection, selected);
    }

    private static int Run(params string[] args)
    {
      try
      {
        using (DataGeneratorShell shell = new DataGeneratorShell(TestHost.CreateParameters()))
          return shell.Run(args);
      }
      finally
      {
        ServiceManager.SyncInvoke = null;
      }
    }
  }
}
