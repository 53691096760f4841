using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using Devart.Shell.Controls;
using DevExpress.XtraGrid.Columns;
using Xunit;

namespace Tests.Controls
{
  public class CheckColumnGridViewTests
  {
    [Fact]
    public void CheckingACellAndTogglingTheColumnRaiseCheckChangedWithTheNewState()
    {
      using (var grid = new CustomGridControl())
      {
        var table = new DataTable();
        table.Columns.Add("Include", typeof(bool));
        table.Columns.Add("Name", typeof(string));
        table.Rows.Add(false, "a");
        table.Rows.Add(false, "b");
        var view = new CheckColumnGridView();
        grid.MainView = view;
        grid.DataSource = table;
        GridColumn include = view.Columns["Include"];
        view.AddCheckColumn(include);
        var changes = new List<CheckChangedEventArgs>();
        var toggles = new List<bool>();
        view.CheckChanged += (s, e) => changes.Add(e);
        view.GroupCheckToggled += (s, e) => toggles.Add(e.Checked);

        view.SetRowCellValue(1, include, true);

        Assert.Single(changes);
        Assert.Equal(1, changes[0].RowHandle);
        Assert.Equal(CheckState.Checked, changes[0].CheckState);
        Assert.Equal(CheckState.Indeterminate, view.CheckColumns[include].State);

        view.CheckColumns[include].Toggle();

        Assert.Equal(new[] { true }, toggles);
        Assert.Equal(CheckState.Checked, changes[1].CheckState);
        Assert.True((bool)table.Rows[0]["Include"]);
        Assert.Equal(CheckState.Checked, view.CheckColumns[include].State);
      }
    }
  }
}
