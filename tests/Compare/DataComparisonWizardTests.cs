using System;
using System.Linq;
using System.Windows.Forms;
using Devart.Shell;
using Devart.Shell.Wizards;
using Devart.SytaTor;
using Devart.SytaTor.Compare;
using Devart.SytaTor.Compare.Wizards;
using Devart.SytaTor.Controls;
using Tests.DataGeneration;
using Tests.Studio;
using Xunit;
using static Tests.DataGeneration.TestMySql;

namespace Tests.Compare
{
  public class DataComparisonWizardTests : IDisposable
  {
    private const string Source = "sytator_datawiz_source";
    private const string Target = "sytator_datawiz_target";

    public DataComparisonWizardTests()
    {
      Execute(
        "DROP DATABASE IF EXISTS " + Source, "DROP DATABASE IF EXISTS " + Target,
        "CREATE DATABASE " + Source, "CREATE DATABASE " + Target,
        "CREATE TABLE " + Source + ".items (id INT NOT NULL PRIMARY KEY, title VARCHAR(30) NULL)",
        "CREATE TABLE " + Target + ".items (id INT NOT NULL PRIMARY KEY, title VARCHAR(30) NULL)",
        "INSERT INTO " + Source + ".items VALUES (1, 'same'), (2, 'new')",
        "INSERT INTO " + Target + ".items VALUES (1, 'same'), (2, 'old')");
    }

    public void Dispose()
    {
      Execute("DROP DATABASE IF EXISTS " + Source, "DROP DATABASE IF EXISTS " + Target);
    }

    private static DataComparisonWizard ExecuteWizard(IIocContainer container, TestConnectionSupport connection)
    {
      DataComparisonWizard wizard = (DataComparisonWizard)container.Resolve<IDataComparisonWizard>();
      wizard.SetProperty("Comparison", container.Resolve<IDataComparison>());
      wizard.SetProperty("SourceDataConnectionSupport", connection);
      wizard.SetProperty("SourceSchema", Source);
      wizard.SetProperty("TargetDataConnectionSupport", connection);
      wizard.IsModal = false;
      wizard.Execute();
      return wizard;
    }

    [Fact]
    public void TheConnectionsPageRefusesAMissingTargetAndTheOptionsReachTheComparisonTheWizardStarts()
    {
      TestHost.Run(() =>
      {
        IIocContainer container = ServiceManager.GetContainer(Devart.SytaTor.Constants.MySqlProviderId).Resolve<IComparisonService>().Container;
        TestConnectionSupport connection = new TestConnectionSupport(TestMySql.ConnectionString);
        DataComparisonWizard wizard = ExecuteWizard(container, connection);
        Assert.Equal("PageDataComparisonConnections", wizard.CurrentPageId);

        StudioCommandsTests.WhenShown(f => f.GetType().FullName.Contains("MessageBox"), box => box.Close());
        wizard.ShowNextPage(true);
        Assert.Equal("PageDataComparisonConnections", wizard.CurrentPageId);

        DataComparisonConnectionsPage page = (DataComparisonConnectionsPage)wizard.CurrentPage;
        page.SourceTargetControl.TargetDestination.SetProperty(DestinationProperty.SchemaName, Target);
        wizard.ShowNextPage(true);
        Assert.Equal("PageDataComparisonOptions", wizard.CurrentPageId);
        DataComparison comparison = wizard.Controller.DataComparison;
        Assert.Equal(Target, comparison.TargetProvider.SchemaName);
        Assert.Same(connection, comparison.TargetProvider.ConnectionSupport);

        IOptionGroup options = ((CompareOptionsEditControl)wizard.CurrentPage.Controls.Find("optionsEditControl", true).Single()).OptionGroup;
        options.SetValue("CompareTables", false);
        StudioCommandsTests.WhenShown(f => f.GetType().FullName.Contains("MessageBox"), box => box.Close());
        wizard.ShowNextPage(true);
        Assert.Equal("PageDataComparisonOptions", wizard.CurrentPageId);
        options.SetValue("CompareTables", true);
        options.SetValue("CheckIdentical", false);
        wizard.ShowNextPage(true);
        Assert.Equal("PageComparisonMapping", wizard.CurrentPageId);
        Assert.False(comparison.Options.GetValue<bool>("CheckIdentical"));
        Assert.True(comparison.Options.GetValue<bool>("CheckDifferent"));
      });
    }

    [Fact]
    public void TheMappingPageListsTheMatchedTablesWithTheirKeysForTheComparison()
    {
      TestHost.Run(() =>
      {
        IIocContainer container = ServiceManager.GetContainer(Devart.SytaTor.Constants.MySqlProviderId).Resolve<IComparisonService>().Container;
        Execute("ALTER TABLE " + Source + ".items ADD UNIQUE KEY title_key (title)", "ALTER TABLE " + Target + ".items ADD UNIQUE KEY title_key (title)");
        TestConnectionSupport connection = new TestConnectionSupport(TestMySql.ConnectionString);
        DataComparisonWizard wizard = ExecuteWizard(container, connection);
        ((DataComparisonConnectionsPage)wizard.CurrentPage).SourceTargetControl.TargetDestination.SetProperty(DestinationProperty.SchemaName, Target);
        wizard.ShowNextPage(true);
        wizard.ShowNextPage(true);
        Assert.Equal("PageComparisonMapping", wizard.CurrentPageId);
        DataComparisonMappingPage page = (DataComparisonMappingPage)wizard.CurrentPage;
        DateTime until = DateTime.Now.AddSeconds(30);
        while (page.DataTable.Rows.Count == 0 && DateTime.Now < until)
          Application.DoEvents();

        DataComparisonObject items = (DataComparisonObject)page.DataTable.Rows.Cast<System.Data.DataRow>().Single()[DatabaseComparisonMappingPage.ColumnInclude];
        Assert.Equal("`" + Source + "`.`items`", page.DataTable.Rows[0][DatabaseComparisonMappingPage.ColumnObjectName]);
        Assert.Same(items, wizard.Controller.DataComparison.Mapper.ComparisonObjects.Single());
        Assert.Equal(new[] { "id" }, items.KeyColumns);
        Assert.Equal(new[] { "PRIMARY", "title_key" }, items.UniqueKeys.Keys.OrderBy(k => k));

        DataComparisonKeysComboBoxEdit keys = (DataComparisonKeysComboBoxEdit)page.GridView.Columns[DataComparisonMappingPage.ColumnKey].ColumnEdit.CreateEditor();
        keys.EditValue = page.DataTable.Rows[0][DataComparisonMappingPage.ColumnKey];
        keys.EditValue = new KeyColumnSpecimen("title_key", true);
        Assert.Equal("title_key", items.UniqueKey);
        Assert.Equal(new[] { "title" }, items.KeyColumns);
        Assert.Equal(new[] { "id" }, items.CompareColumns);
      });
    }
  }
}
