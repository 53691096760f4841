using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Devart.Shell;
using Devart.Shell.Studio;
using Devart.SytaTor.Compare;
using DevExpress.XtraGrid.Views.Grid;
using Tests.DataGeneration;
using Xunit;
using static Tests.Compare.SchemaComparisonDocumentTests;
using static Tests.DataGeneration.TestMySql;

namespace Tests.Compare
{
  public class SchemaComparisonDetailsTests : IDisposable
  {
    private const string Source = "sytator_i17x_source";
    private const string Target = "sytator_i17x_target";

    public SchemaComparisonDetailsTests()
    {
      Execute(
        "DROP DATABASE IF EXISTS " + Source, "DROP DATABASE IF EXISTS " + Target,
        "CREATE DATABASE " + Source, "CREATE DATABASE " + Target,
        "CREATE TABLE " + Source + ".customers (id INT NOT NULL PRIMARY KEY, name VARCHAR(50) NOT NULL)",
        "CREATE TABLE " + Target + ".customers (id INT NOT NULL PRIMARY KEY, name VARCHAR(20) NOT NULL)");
    }

    public void Dispose()
    {
      Execute("DROP DATABASE IF EXISTS " + Source, "DROP DATABASE IF EXISTS " + Target);
    }

    private static T Find<T>(Control control) where T : Control
    {
      return control as T ?? control.Controls.Cast<Control>().Select(Find<T>).FirstOrDefault(c => c != null);
    }

    private static bool Marked(RichTextBox pane, string text)
    {
      int line = Array.FindIndex(pane.Lines, l => l.Contains(text));
      pane.Select(pane.Lines.Take(line).Sum(l => l.Length + 1), pane.Lines[line].Length);
      return pane.SelectionColor == Color.Red;
    }

    [Fact]
    public void SelectingADifferingTableShowsItsSourceAndTargetDdlWithTheDifferingLineMarked()
    {
      TestHost.Run(() =>
      {
        ComparisonDocument<SchemaComparisonObject> document = CreateDocument(Path.Combine(Path.GetTempPath(), "sytator_i17x.scomp"));
        SchemaComparison comparison = ServiceManager.GetContainer(Devart.SytaTor.Constants.MySqlProviderId).Resolve<IComparisonService>().Container.Resolve<SchemaComparison>();
        TestConnectionSupport connection = new TestConnectionSupport(TestMySql.ConnectionString);
        comparison.SourceProvider = new DatabaseMetadataProvider(connection, Source);
        comparison.TargetProvider = new DatabaseMetadataProvider(connection, Target);
        document.Comparison = comparison;
        Control control = (Control)document.CreateViewControl(document.Views.Find("Compare"));
        control.CreateControl();
        document.StartComparison(true);
        GridView view = MainView(control);
        WaitFor(() => document.Synchronization != null && view.DataRowCount > 0);
        view.FocusedRowHandle = 0;
        SplitContainer split = Find<SplitContainer>(Find<TextCompareControl>(control));
        RichTextBox[] panes = { Find<RichTextBox>(split.Panel1), Find<RichTextBox>(split.Panel2) };
        WaitFor(() => panes[0].Text.Contains("varchar(50)") && panes[1].Text.Contains("varchar(20)"));
        Assert.True(Marked(panes[0], "varchar(50)"));
        Assert.True(Marked(panes[1], "varchar(20)"));
        Assert.False(Marked(panes[0], "`id`"));
        Assert.False(Marked(panes[1], "`id`"));
      });
    }
  }
}
