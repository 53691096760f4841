using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Devart.Shell;
using Devart.Shell.Common.Document;
using Devart.Shell.Studio;
using Devart.SytaTor;
using Devart.SytaTor.Compare;
using Devart.SytaTor.DataEditor.XtraGrid;
using DevExpress.XtraGrid.Views.Base;
using Tests.DataGeneration;
using Xunit;
using static Tests.DataGeneration.TestMySql;

namespace Tests.Compare
{
  public class DataComparisonDocumentTests : IDisposable
  {
    private const string Source = "sytator_datadoc_source";
    private const string Target = "sytator_datadoc_target";

    public DataComparisonDocumentTests()
    {
      Execute(
        "DROP DATABASE IF EXISTS " + Source, "DROP DATABASE IF EXISTS " + Target,
        "CREATE DATABASE " + Source, "CREATE DATABASE " + Target,
        "CREATE TABLE " + Source + ".items (id INT NOT NULL PRIMARY KEY, title VARCHAR(30) NULL)",
        "CREATE TABLE " + Target + ".items (id INT NOT NULL PRIMARY KEY, title VARCHAR(30) NULL)",
        "CREATE TABLE " + Source + ".colors (id INT NOT NULL PRIMARY KEY)",
        "CREATE TABLE " + Target + ".colors (id INT NOT NULL PRIMARY KEY)",
        "INSERT INTO " + Source + ".items VALUES (1, 'same'), (2, 'new'), (3, 'only source'), (5, NULL)",
        "INSERT INTO " + Target + ".items VALUES (1, 'same'), (2, 'old'), (4, 'only target'), (5, 'x')");
    }

    public void Dispose()
    {
      Execute("DROP DATABASE IF EXISTS " + Source, "DROP DATABASE IF EXISTS " + Target);
    }

    private static IIocContainer Container
    {
      get { return ServiceManager.GetContainer(Devart.SytaTor.Constants.MySqlProviderId).Resolve<IComparisonService>().Container; }
    }

    private static void WaitFor(Func<bool> condition)
    {
      Stopwatch watch = Stopwatch.StartNew();
      while (!condition() && watch.ElapsedMilliseconds < 20000)
        Application.DoEvents();
      Assert.True(condition());
    }

    private static ColumnView MainView(Control control)
    {
      return (ColumnView)control.Controls.Cast<Control>().Select(c => c is DataEditorGridControl && ((DataEditorGridControl)c).MainView is DataCompareGridView ? ((DataEditorGridControl)c).MainView : MainView(c)).FirstOrDefault(v => v != null);
    }

    private static ComparisonDocument<DataComparisonObject> CreateDocument(string file)
    {
      ComparisonDocument<DataComparisonObject> document = new ComparisonDocument<DataComparisonObject>(Container, file, Devart.SytaTor.Constants.MySqlProviderId, new DocumentData());
      Assert.NotEqual(IntPtr.Zero, document.ComparisonControl.Handle);
      return document;
    }

    [Fact]
    public void ADataComparisonDocumentShowsRowsByStatusAndSavesAndOpensAgainWithItsSettings()
    {
      TestHost.Run(() =>
      {
        ((OptionService)ServiceManager.Options).AddOptionGroup("DataComparisonCommon", new DataComparisonCommonOptionGroup());
        ((OptionService)ServiceManager.Options).AddOptionGroup("DataEditor", new Devart.SytaTor.DataEditor.DataEditorOptionGroup());
        string file = Path.Combine(Path.GetTempPath(), "sytator_datadoc.dcomp");
        ComparisonDocument<DataComparisonObject> document = CreateDocument(file);
        DataComparison comparison = Container.Resolve<DataComparison>();
        TestConnectionSupport connection = new TestConnectionSupport(TestMySql.ConnectionString);
        comparison.SourceProvider = new DatabaseMetadataProvider(connection, Source);
        comparison.TargetProvider = new DatabaseMetadataProvider(connection, Target);
        comparison.Options = new DataComparisonOptions(Container);
        comparison.ExcludedObjects.Add("colors");
        document.ComparisonControl.Comparison = comparison;
        document.StartComparison(true);
        ColumnView view = MainView(document.ComparisonControl);
        WaitFor(() => !comparison.IsRunning && view.RowCount > 0);
        System.Data.DataRow row = ((System.Data.DataView)view.DataSource).Table.Rows.Cast<System.Data.DataRow>().Single(r => ((DataComparisonObject)r["Object"]).Name == "items");
        Assert.Equal(new[] { "1", "2", "1", "1" }, new[] { "InSource", "Different", "InTarget", "Equal" }.Select(c => row[c].ToString()));
        Assert.Equal(CompareUtils.GetComparisonStateName(ComparisonState.Different), row["Status"]);

        document.Save(file, 0, false);
        StudioConnection studioConnection = new StudioConnection { Name = "mysql", Provider = Devart.SytaTor.Constants.MySqlProviderId, ConnectionString = TestMySql.ConnectionString };
        DataConnectionUtils.Connections.Add(studioConnection);
        ComparisonDocument<DataComparisonObject> opened = CreateDocument(file);
        opened.Load(file);
        opened.OnActivate();
        WaitFor(() => opened.Comparison != null && opened.Comparison.TargetProvider != null);
        Assert.Equal(Target, opened.Comparison.TargetProvider.SchemaName);
        Assert.Contains("colors", opened.Comparison.ExcludedObjects);
        DataConnectionUtils.Connections.Remove(studioConnection);
        File.Delete(file);
      });
    }

    [Fact]
    public void TheDetailsPanelsNavigationButtonsNameTheActiveShortcutSchemesKeys()
    {
      TestHost.Run(() =>
      {
        ((OptionService)ServiceManager.Options).AddOptionGroup("DataComparisonCommon", new DataComparisonCommonOptionGroup());
        ((OptionService)ServiceManager.Options).AddOptionGroup("DataEditor", new Devart.SytaTor.DataEditor.DataEditorOptionGroup());
        ((Devart.Shell.Integration.Interfaces.ICommandsIntegration)ServiceManager.Commands).Add("NavigateNextDifference", "DocumentCompare", "Comparison", "Next Difference", "Next Difference", -1);
        Func<string> toolTip = () => ((Devart.Shell.Controls.TransparentButton)((DataComparisonControl)CreateDocument(null).ComparisonControl).DataDetailsToolbar.Controls.Find("btNextDifference", true).Single()).ToolTip;
        Assert.Equal("Next Difference (F8)", toolTip());
        ServiceManager.Options.SetValue("Shell", "ActiveShortcutScheme", "Default");
        Assert.Equal("Next Difference (Alt+Right)", toolTip());
      }, folder => { });
    }

    [Fact]
    public void ATablePairWithoutAKeyIsListedInTheErrorListWhichSelectsItsRow()
    {
      Execute("CREATE TABLE " + Source + ".notes (text VARCHAR(10))", "CREATE TABLE " + Target + ".notes (text VARCHAR(10))");
      TestHost.Run(() =>
      {
        ((OptionService)ServiceManager.Options).AddOptionGroup("DataComparisonCommon", new DataComparisonCommonOptionGroup());
        ((OptionService)ServiceManager.Options).AddOptionGroup("DataEditor", new Devart.SytaTor.DataEditor.DataEditorOptionGroup());
        ((IFeaturesContainer)ServiceManager.Features).AddFeature("DataComparerUI");
        ((DocumentService)ServiceManager.Documents).RegisterFactory("dcomp", new CompareDocumentFactory(Devart.SytaTor.Constants.MySqlProviderId));
        ComparisonDocument<DataComparisonObject> document = (ComparisonDocument<DataComparisonObject>)ServiceManager.Documents.CreateDocument(Path.Combine(Path.GetTempPath(), "sytator_datadoc.dcomp"), new DocumentData());
        DataComparison comparison = Container.Resolve<DataComparison>();
        TestConnectionSupport connection = new TestConnectionSupport(TestMySql.ConnectionString);
        comparison.SourceProvider = new DatabaseMetadataProvider(connection, Source);
        comparison.TargetProvider = new DatabaseMetadataProvider(connection, Target);
        comparison.Options = new DataComparisonOptions(Container);
        document.ComparisonControl.Comparison = comparison;
        Assert.NotEqual(IntPtr.Zero, document.ComparisonControl.Handle);
        document.StartComparison(true);
        ColumnView view = MainView(document.ComparisonControl);
        ListView list = ((StudioToolWindow)ServiceManager.ErrorList.Window).HostedControl.Controls.OfType<ListView>().Single();
        WaitFor(() => !comparison.IsRunning && view.RowCount > 0);
        ((StudioToolWindow)ServiceManager.ErrorList.Window).Show();
        WaitFor(() => list.Items.Count > 0);
        ListViewItem item = list.Items.Cast<ListViewItem>().First(i => i.SubItems[1].Text == "notes: " + DataComparison.NoKeyDescription);
        item.Selected = true;
        typeof(ListView).GetMethod("OnItemActivate", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(list, new object[] { EventArgs.Empty });
        Assert.Equal("notes", ((DataComparisonObject)view.GetRowCellValue(view.FocusedRowHandle, "Object")).Name);
        document.ComparisonControl.Dispose();
      });
    }
  }
}
