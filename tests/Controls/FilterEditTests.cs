using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using Devart.Shell;
using Devart.Shell.Controls;
using Devart.Shell.Studio;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using Xunit;

namespace Tests.Controls
{
  public class FilterEditTests : IDisposable
  {
    public FilterEditTests()
    {
      ServiceManager.RegisterService<IImageRepository>(new ImageRepository());
    }

    public void Dispose()
    {
      ServiceManager.UnloadAllServices(true);
    }

    [Fact]
    public void TypingRaisesApplyFilterOnceAfterThePauseAndTheCountButtonShowsTheResult()
    {
      using (var grid = new GridControl())
      using (var edit = new FilterEdit { ShowCount = true })
      {
        var table = new DataTable();
        table.Columns.Add("Name", typeof(string));
        foreach (string name in new[] { "Customers", "Orders", "OrderLines" })
          table.Rows.Add(name);
        grid.DataSource = table;
        var view = (GridView)grid.MainView;
        var filters = new List<string>();
        edit.ApplyFilter += (s, e) =>
        {
          filters.Add(e.Value);
          FilterControlUtils.ApplyGridFilter(view, e);
        };

        edit.Text = "o";
        edit.Text = "or";
        edit.Text = "ord";
        Pump(TimeSpan.FromMilliseconds(300));
        Assert.Empty(filters);
        Pump(TimeSpan.FromMilliseconds(900));

        Assert.Equal(new[] { "ord" }, filters);
        Assert.Equal(2, view.RowCount);
        Assert.True(edit.Properties.CountButton.Visible);
        Assert.Equal("2 of 3", edit.Properties.CountButton.Caption);
      }
    }

    [Fact]
    public void FilterStringLooksForTheEscapedTextInVisibleNonBooleanColumnsAndFiltersTheGrid()
    {
      using (var grid = new GridControl())
      {
        var table = new DataTable();
        table.Columns.Add("Name", typeof(string));
        table.Columns.Add("Note", typeof(string));
        table.Columns.Add("Checked", typeof(bool));
        table.Rows.Add("rate 50%_[a]", "x", true);
        table.Rows.Add("rate 50 percent", "x", false);
        table.Rows.Add("other", "50%_[a]", false);
        grid.DataSource = table;
        var view = (GridView)grid.MainView;
        view.Columns["Note"].Visible = false;

        Assert.Equal("50[%]_[[]a]", FilterControlUtils.EscapeSearchFilter("50%_[a]"));
        string filter = FilterControlUtils.CreateFilterString("50%_[a]", view);
        Assert.Equal("[Name] Like '%50[%]_[[]a]%'", filter);

        view.ActiveFilterString = filter;
        Assert.Equal(1, view.RowCount);
        Assert.Equal("rate 50%_[a]", view.GetRowCellValue(0, "Name"));
        Assert.Equal(string.Empty, FilterControlUtils.CreateFilterString(string.Empty, view));
      }
    }

    private static void Pump(TimeSpan time)
    {
      Stopwatch watch = Stopwatch.StartNew();
      while (watch.Elapsed < time)
      {
        Application.DoEvents();
        System.Threading.Thread.Sleep(10);
      }
    }
  }
}
