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
    private const string Source = "sytator_i17d_source";
    private const string Target = "sytator_i17d_target";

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

    [Fact]
    public void TheConnectionsPageRefusesAMissingTargetAndTheOptionsReachTheComparisonTheWizardStarts()
    {
      TestHost.Run(() =>
      {
        IIocContainer container = ServiceManager.GetContainer(Devart.SytaTor.Constants.MySqlProviderId).Resolve<IComparisonService>().Container;
        TestConnectionSupport connection = new TestConnectionSupport(TestMySql.ConnectionString);
        DataComparisonWizard wizard = (DataComparisonWizard)container.Resolve<IDataComparisonWizard>();
        wizard.SetProperty("Comparison", container.Resolve<IDataComparison>());
        wizard.SetProperty("SourceDataConnectionSupport", connection);
        wizard.SetProperty("SourceSchema", Source);
        wizard.SetProperty("TargetDataConnectionSupport", connection);
        wizard.IsModal = false;
        wizard.Execute();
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
  }
}
