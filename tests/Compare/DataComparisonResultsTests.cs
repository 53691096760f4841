using System;
using System.Linq;
using Devart.Shell;
using Devart.SytaTor;
using Devart.SytaTor.Compare;
using DevExpress.XtraGrid.Columns;
using Tests.DataGeneration;
using Xunit;
using static Tests.DataGeneration.TestMySql;

namespace Tests.Compare
{
  public class DataComparisonResultsTests : IDisposable
  {
    private const string Source = "sytator_i17r_source";
    private const string Target = "sytator_i17r_target";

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
    public void TheResultGridsListRowsByStatusAndTheirIncludeChecksDecideWhatIsSynchronized()
    {
      TestHost.Run(() =>
      {
        IIocContainer container = ServiceManager.GetContainer(Devart.SytaTor.Constants.MySqlProviderId).Resolve<IComparisonService>().Container;
        DataComparison comparison = container.Resolve<DataComparison>();
        var connection = new TestConnectionSupport(ConnectionString);
        comparison.SourceProvider = new DatabaseMetadataProvider(connection, Source);
        comparison.TargetProvider = new DatabaseMetadataProvider(connection, Target);
        comparison.Compare();
        DataComparisonObject items = comparison.Result.ComparisonObjects.Single(o => o.Name == "items");

        using (var sourceGrid = new CompareGridControl())
        using (var differentGrid = new CompareGridControl())
        {
          var sourceView = new BaseCompareGridView();
          sourceGrid.MainView = sourceView;
          sourceGrid.DataSource = new VirtualDataSource(container, items, ComparisonState.Source);
          var differentView = new BaseCompareGridView();
          differentGrid.MainView = differentView;
          differentGrid.DataSource = new VirtualDataSource(container, items, ComparisonState.Different);
          Assert.Equal(new[] { "3|only source|", "6|only source too|" }, Enumerable.Range(0, sourceView.RowCount).Select(r => Row(sourceView, r)));
          Assert.Equal(new[] { "2|new|old", "5|five|FIVE" }, Enumerable.Range(0, differentView.RowCount).Select(r => Row(differentView, r)));

          GridColumn include = differentView.Columns[VirtualDataSource.IncludeColumnName];
          differentView.AddCheckColumn(include);
          differentView.SetRowCellValue(1, include, false);
          Assert.Equal(System.Windows.Forms.CheckState.Indeterminate, differentView.CheckColumns[include].State);
          GridColumn sourceInclude = sourceView.Columns[VirtualDataSource.IncludeColumnName];
          sourceView.AddCheckColumn(sourceInclude);
          sourceView.CheckColumns[sourceInclude].Toggle();
          Assert.Equal(false, sourceView.GetRowCellValue(0, sourceInclude));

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

    private static string Row(BaseCompareGridView view, int rowHandle)
    {
      return string.Join("|", view.Columns.Cast<GridColumn>().Skip(1).Select(c => Convert.ToString(view.GetRowCellValue(rowHandle, c))));
    }
  }
}
