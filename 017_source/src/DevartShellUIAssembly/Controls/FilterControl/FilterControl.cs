using System;
using System.Windows.Forms;

namespace Devart.Shell.Controls {
  public class FilterControl : ScalableControl {
    private readonly TextBox filterEdit;
    private readonly Label countLabel;

    public FilterControl() {
      filterEdit = new TextBox { Name = "filterEdit", Dock = DockStyle.Fill };
      countLabel = new Label { Name = "countLabel", Dock = DockStyle.Right, AutoSize = true };
      filterEdit.TextChanged += (s, e) => UpdateFilter();
      Controls.Add(filterEdit);
      Controls.Add(countLabel);
    }

    public event EventHandler<ApplyFilterEventArgs> ApplyFilter;

    public string FilterText {
      get { return filterEdit.Text; }
    }

    public bool ShowCount { get; set; }

    public void UpdateFilter() {
      ApplyFilterEventArgs e = new ApplyFilterEventArgs(FilterText);
      ApplyFilter?.Invoke(this, e);
      countLabel.Text = ShowCount ? string.Format("{0}/{1}", e.FilteredCount, e.TotalCount) : string.Empty;
    }
  }
}
