using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Devart.Shell;
using Devart.Shell.Common.Document;
using Devart.Shell.Studio;
using Devart.SytaTor;
using Devart.SytaTor.Compare;
using Devart.SytaTor.Studio;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using Tests.DataGeneration;
using Xunit;
using static Tests.DataGeneration.TestMySql;

namespace Tests.Compare
{
  public class SchemaComparisonDocumentTests : IDisposable
  {
    private const string Source = "sytator_schemadoc_source";
    private const string Target = "sytator_schemadoc_target";

    public SchemaComparisonDocumentTests()
    {
      Execute(
        "DROP DATABASE IF EXISTS " + Source, "DROP DATABASE IF EXISTS " + Target,
        "CREATE DATABASE " + Source, "CREATE DATABASE " + Target,
        "CREATE TABLE " + Source + ".customers (id INT NOT NULL PRIMARY KEY, name VARCHAR(50) NOT NULL)",
        "CREATE TABLE " + Target + ".customers (id INT NOT NULL PRIMARY KEY, name VARCHAR(20) NOT NULL)",
        "CREATE TABLE " + Source + ".same (id INT NOT NULL PRIMARY KEY)",
        "CREATE TABLE " + Target + ".same (id INT NOT NULL PRIMARY KEY)",
        "CREATE TABLE " + Source + ".orders (id INT NOT NULL PRIMARY KEY)",
        "CREATE TABLE " + Target + ".old_log (id INT NOT NULL PRIMARY KEY)");
    }

    public void Dispose()
    {
      Execute("DROP DATABASE IF EXISTS " + Source, "DROP DATABASE IF EXISTS " + Target);
    }

    private static ComparisonDocument<SchemaComparisonObject> CreateDocument(string moniker)
    {
      ((IFeaturesContainer)ServiceManager.Features).AddFeature("SchemaComparerUI");
      if (ServiceManager.Options.GetOptionGroup("SchemaCompareDocument") == null)
        ((OptionService)ServiceManager.Options).AddOptionGroup("SchemaCompareDocument", new SchemaCompareDocumentOptionGroup());
      return (ComparisonDocument<SchemaComparisonObject>)new CompareDocumentFactory(Devart.SytaTor.Constants.MySqlProviderId).CreateDocument(moniker, new DocumentData());
    }

    private static void WaitFor(Func<bool> condition)
    {
      DateTime end = DateTime.Now.AddSeconds(30);
      while (!condition() && DateTime.Now < end)
        Application.DoEvents();
      Assert.True(condition());
    }

    private static GridView MainView(Control control)
    {
      return (GridView)control.Controls.Cast<Control>().Select(c => c as GridControl != null ? ((GridControl)c).MainView : MainView(c)).FirstOrDefault(v => v != null);
    }

    [Fact]
    public void ASchemaComparisonDocumentListsTheDifferingObjectsAndSavesAndOpensAgainWithItsSettings()
    {
      TestHost.Run(() =>
      {
        string file = Path.Combine(Path.GetTempPath(), "sytator_schemadoc.scomp");
        ComparisonDocument<SchemaComparisonObject> document = CreateDocument(file);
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
        Assert.Equal(new[] { "customers", "old_log", "orders", "same" }, Enumerable.Range(0, view.DataRowCount).Select(i => ((SchemaComparisonObject)view.GetRowCellValue(i, "Object")).Name).OrderBy(n => n));
        Assert.Equal(CompareSR.OnlySource, view.GetRowCellValue(Enumerable.Range(0, view.DataRowCount).Single(i => ((SchemaComparisonObject)view.GetRowCellValue(i, "Object")).Name == "orders"), "Status"));
        Assert.Equal(GlossaryRes.Drop, view.GetRowCellValue(Enumerable.Range(0, view.DataRowCount).Single(i => ((SchemaComparisonObject)view.GetRowCellValue(i, "Object")).Name == "old_log"), "Operation"));

        document.Save(file, 0, false);
        StudioConnection saved = new StudioConnection { Name = "mysql", Provider = Devart.SytaTor.Constants.MySqlProviderId, ConnectionString = TestMySql.ConnectionString };
        DataConnectionUtils.Connections.Add(saved);
        ComparisonDocument<SchemaComparisonObject> opened = CreateDocument(file);
        ((Control)opened.CreateViewControl(opened.Views.Find("Compare"))).CreateControl();
        opened.Load(file);
        opened.OnActivate();
        WaitFor(() => opened.Comparison != null && opened.Comparison.TargetProvider != null);
        Assert.Equal(Source, opened.Comparison.SourceProvider.SchemaName);
        Assert.Equal(Target, opened.Comparison.TargetProvider.SchemaName);
        DataConnectionUtils.Connections.Remove(saved);
        File.Delete(file);
      });
    }

    private static Control HostedControl(IWindow window)
    {
      return ((StudioToolWindow)window).HostedControl;
    }

    private static ComparisonDocument<SchemaComparisonObject> CreateComparedDocument(string targetSchema)
    {
      ((IFeaturesContainer)ServiceManager.Features).AddFeature("SchemaComparer");
      ComparisonDocument<SchemaComparisonObject> document = CreateDocument("sytator_schemadoc_new.scomp");
      SchemaComparison comparison = ServiceManager.GetContainer(Devart.SytaTor.Constants.MySqlProviderId).Resolve<IComparisonService>().Container.Resolve<SchemaComparison>();
      TestConnectionSupport connection = new TestConnectionSupport(TestMySql.ConnectionString);
      comparison.SourceProvider = new DatabaseMetadataProvider(connection, Source);
      comparison.TargetProvider = new DatabaseMetadataProvider(connection, targetSchema);
      document.Comparison = comparison;
      ((Control)document.CreateViewControl(document.Views.Find("Compare"))).CreateControl();
      ServiceManager.Windows.CreateDocumentWindow(document);
      return document;
    }

    [Fact]
    public void AComparisonWithoutATargetDatabaseShowsItsWarningInTheErrorList()
    {
      TestHost.Run(() =>
      {
        ComparisonDocument<SchemaComparisonObject> document = CreateComparedDocument(string.Empty);
        document.StartComparison(true);
        ListView list = HostedControl(ServiceManager.ErrorList.Window).Controls.OfType<ListView>().Single();
        WaitFor(() => list.Items.Count == 1);
        Assert.True(ServiceManager.ErrorList.Window.Visible);
        Assert.Equal(CompareSR.Comparison_EmptyDatabseName, list.Items[0].SubItems[1].Text);
        Assert.Equal(document.Moniker, list.Items[0].SubItems[2].Text);
      });
    }

    [Fact]
    public void TheScriptPreviewCommandShowsTheSynchronizationScriptOfTheSelectedObjects()
    {
      TestHost.Run(() =>
      {
        ComparisonDocument<SchemaComparisonObject> document = CreateComparedDocument(Target);
        document.StartComparison(true);
        GridView view = MainView(document.ComparisonControl);
        WaitFor(() => document.Synchronization != null && view.DataRowCount > 0);
        view.ClearSelection();
        view.SelectRow(Enumerable.Range(0, view.DataRowCount).Single(i => ((SchemaComparisonObject)view.GetRowCellValue(i, "Object")).Name == "orders"));
        Assert.Equal(CommandStatus.Success, document.ComparisonControl.InvokeCommand(new StudioCommand("ScriptPreview", "DocumentCompare", null, null, null, 0, CommandBehaviour.Default), null));
        Control preview = HostedControl(ServiceManager.Windows.FindToolWindow(ToolWindows.ScriptPreview));
        string script = preview.Controls.OfType<TextBox>().Single().Text;
        Assert.True(ServiceManager.Windows.FindToolWindow(ToolWindows.ScriptPreview).Visible);
        Assert.Contains("CREATE TABLE", script);
        Assert.Contains("orders", script);
        Assert.DoesNotContain("old_log", script);
        Assert.Equal(CompareSR.SchemaComparisonPreviewWindow, preview.Text);
      });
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
        ComparisonDocument<SchemaComparisonObject> document = CreateComparedDocument(Target);
        document.StartComparison(true);
        GridView view = MainView(document.ComparisonControl);
        WaitFor(() => document.Synchronization != null && view.DataRowCount > 0);
        view.FocusedRowHandle = Enumerable.Range(0, view.DataRowCount).Single(i => ((SchemaComparisonObject)view.GetRowCellValue(i, "Object")).Name == "customers");
        SplitContainer split = Find<SplitContainer>(Find<TextCompareControl>(document.ComparisonControl));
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
