using System;
using System.Linq;
using System.Windows.Forms;
using Devart.Shell;
using Devart.Shell.Studio;
using Devart.SytaTor;
using Devart.SytaTor.Compare;
using Devart.SytaTor.Compare.UI.DataComparison;
using DevExpress.XtraGrid.Columns;
using Tests.DataGeneration;
using Xunit;
using static Tests.DataGeneration.TestMySql;

namespace Tests.Compare
{
  public class DataComparisonResultsTests : IDisposable
  {
    private const string Source = "sytator_datares_source";
    private const string Target = "sytator_datares_target";

    public DataComparisonResultsTests()
    {
      Execute(
        "DROP DATABASE IF EXISTS " + Source, "DROP DATABASE IF EXISTS " + Target,
        "CREATE DATABASE " + Source, "CREATE DATABASE " + Target,
        "CREATE TABLE " + Source + ".items (id INT NOT NULL PRIMARY KEY, title VARCHAR(30) NULL)",
        "CREATE TABLE " + Target + ".items (id INT NOT NULL PRIMARY KEY, title VARCHAR(30) NULL)",
        "INSERT INTO " + Source + ".items VALUES (1, 'same'), (2, 'new'), (3, 'only source'), (5, 'five'), (6, 'only source too')",
        "INSERT INTO " + Target + ".items VALUES (1, 'same'), (2, 'old'), (4, 'only target'), (5, 'FIVE')");
    }

    public void Dispose()
    {
      Execute("DROP DATABASE IF EXISTS " + Source, "DROP DATABASE IF EXISTS " + Target);
    }

    [Fact]
    public void TheResultsViewListsRowsByStatusAndItsIncludeChecksDecideWhatIsSynchronized()
    {
      TestHost.Run(() =>
      {
        ((OptionService)ServiceManager.Options).AddOptionGroup("DataComparisonCommon", new DataComparisonCommonOptionGroup());
        ((OptionService)ServiceManager.Options).AddOptionGroup("DataEditor", new Devart.SytaTor.DataEditor.DataEditorOptionGroup());
        IIocContainer container = ServiceManager.GetContainer(Devart.SytaTor.Constants.MySqlProviderId).Resolve<IComparisonService>().Container;
        DataComparison comparison = container.Resolve<DataComparison>();
        var connection = new TestConnectionSupport(ConnectionString);
        comparison.SourceProvider = new DatabaseMetadataProvider(connection, Source);
        comparison.TargetProvider = new DatabaseMetadataProvider(connection, Target);
        comparison.Compare();
        DataComparisonObject items = comparison.Result.ComparisonObjects.Single(o => o.Name == "items");

        using (var form = new Form())
        {
          var results = new DataComparisonResultsControl();
          form.Controls.Add(results);
          results.Initialize(container);
          results.SetComparisonObject(items, DataComparisonResultTab.Source);
          CompareTabControl tabs = results.Controls.OfType<CompareTabControl>().Single();
          Assert.Equal(new[] { "All Records (6)", "Only in Source (2)", "Different Records (2)", "Only in Target (1)", "Identical Records (1)" },
            tabs.TabPages.Cast<DevExpress.XtraTab.XtraTabPage>().Where(p => p.PageVisible).Select(tabs.GetTabPageCaption).Take(5));
          BaseCompareGridView sourceView = Grid(tabs);
          Assert.Equal(new[] { "3|only source", "6|only source too" }, Enumerable.Range(0, sourceView.RowCount).Select(r => Row(sourceView, r, "id", "title")));
          GridColumn sourceInclude = sourceView.Columns[VirtualDataSource.IncludeColumnName];
          sourceView.CheckColumns[sourceInclude].Toggle();

          results.SetComparisonObject(items, DataComparisonResultTab.Different);
          BaseCompareGridView differentView = Grid(tabs);
          Assert.Equal(new[] { "2|new|old", "5|five|FIVE" }, Enumerable.Range(0, differentView.RowCount).Select(r => Row(differentView, r, "id", "title", "title ")));
          differentView.SetRowCellValue(1, differentView.Columns[VirtualDataSource.IncludeColumnName], false);

          DataSynchronization synchronization = container.Resolve<DataSynchronization>();
          synchronization.Initialize(comparison);
          string script = synchronization.GetScript();
          Assert.Contains("`title` = 'new' WHERE `id` = 2", script);
          Assert.DoesNotContain("WHERE `id` = 5", script);
          Assert.DoesNotContain("only source", script);
          Assert.Contains("DELETE FROM `" + Target + "`.`items` WHERE `id` = 4", script);
        }
      });
    }

    private static BaseCompareGridView Grid(CompareTabControl tabs)
    {
      return (BaseCompareGridView)((CompareGridControl)tabs.SelectedTabPage.Controls[0]).MainView;
    }

    private static string Row(BaseCompareGridView view, int rowHandle, params string[] fields)
    {
      return string.Join("|", fields.Select(f => Convert.ToString(view.GetRowCellValue(rowHandle, f))));
    }
  }
}
