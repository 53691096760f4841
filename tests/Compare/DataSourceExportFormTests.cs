using System.IO;
using System.Linq;
using System.Windows.Forms;
using Devart.Shell;
using Devart.Shell.Studio;
using Devart.SytaTor;
using Devart.SytaTor.Compare;
using Tests.Studio;
using Xunit;
using static Tests.DataGeneration.TestMySql;

namespace Tests.Compare
{
  public class DataSourceExportFormTests
  {
    private const string Database = "sytator_dsexport_export";

    [Fact]
    public void TheExportFormWritesADatabaseWithItsDataToAScriptsFolder()
    {
      Execute("DROP DATABASE IF EXISTS " + Database, "CREATE DATABASE " + Database,
        "CREATE TABLE " + Database + ".items (id INT NOT NULL PRIMARY KEY, title VARCHAR(30) NULL)",
        "CREATE TABLE " + Database + ".empty (id INT NOT NULL PRIMARY KEY)",
        "INSERT INTO " + Database + ".items VALUES (1, 'one'), (2, NULL)");
      string folder = Path.Combine(Path.GetTempPath(), Database + "_" + System.Guid.NewGuid().ToString("N"));
      Directory.CreateDirectory(folder);
      try
      {
        TestHost.Run(() =>
        {
          IIocContainer container = ServiceManager.GetContainer(Devart.SytaTor.Constants.MySqlProviderId).Resolve<IComparisonService>().Container;
          using (IDataSourceExportForm form = container.Resolve<IDataSourceExportForm>())
          {
            form.InitFromDb(new StudioConnection { Provider = Devart.SytaTor.Constants.MySqlProviderId, ConnectionString = ConnectionString }, Database, StorageTypes.ScriptsFolder);
            DataSourceExportForm view = (DataSourceExportForm)form;
            StudioCommandsTests.WhenShown(f => f == view, f =>
            {
              view.PathEdit.Text = folder;
              view.Controls.Find("chkIncludeData", true).OfType<CheckBox>().Single().Checked = true;
              StudioCommandsTests.WhenShown(m => m.GetType().FullName.Contains("MessageBox"), m => m.Close());
              view.OkButton.PerformClick();
            });
            Assert.Equal(DialogResult.OK, form.ShowDialog());
            Assert.Equal(folder, form.DestinationPath);
          }
        });
        Assert.Equal(new[] { "empty.sql", "items.sql" }, Directory.GetFiles(Path.Combine(folder, "Tables")).Select(Path.GetFileName).OrderBy(f => f));
        Assert.Equal(new[] { "items.sql" }, Directory.GetFiles(Path.Combine(folder, "Data")).Select(Path.GetFileName));
      }
      finally
      {
        Execute("DROP DATABASE IF EXISTS " + Database);
        if (Directory.Exists(folder))
          Directory.Delete(folder, true);
      }
    }
  }
}
