using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Devart.Shell.Controls;

namespace Devart.SytaTor.Compare.UI
{
  public class ComparisonControlTopPanel<TComparisonObject> : XtraUserControl
    where TComparisonObject : class, IComparisonObject
  {
    private readonly LabelControl sourceLabel;
    private readonly LabelControl targetLabel;
    private readonly SimpleButton arrowButton;
    private readonly LabelControl selectedObjectsLabel;
    private readonly FilterEdit filterControl;
    private readonly ToolTip toolTip = new ToolTip();
    private DatabaseComparison<TComparisonObject> comparison;

    public ComparisonControlTopPanel()
    {
      sourceLabel = new LabelControl { Name = "lbSource", AutoSizeMode = LabelAutoSizeMode.None, Location = new Point(8, 8), Size = new Size(300, 20) };
      arrowButton = new SimpleButton { Name = "btArrow", Location = new Point(316, 6), Size = new Size(40, 24) };
      targetLabel = new LabelControl { Name = "lbTarget", AutoSizeMode = LabelAutoSizeMode.None, Location = new Point(364, 8), Size = new Size(300, 20) };
      selectedObjectsLabel = new LabelControl { Name = "lbSelectedObjects", Location = new Point(8, 40) };
      filterControl = new FilterEdit { Name = "edFilter", Location = new Point(364, 38), Size = new Size(300, 20) };
      arrowButton.Click += (sender, e) => ArrowButtonClick?.Invoke(this, e);
      Controls.AddRange(new Control[] { sourceLabel, arrowButton, targetLabel, selectedObjectsLabel, filterControl });
      UpdateDirectionImage();
    }

    public event EventHandler ArrowButtonClick;

    public FilterEdit FilterControl
    {
      get { return filterControl; }
    }

    public DatabaseComparison<TComparisonObject> Comparison
    {
      get { return comparison; }
      set
      {
        comparison = value;
        sourceLabel.Text = comparison?.SourceProvider?.SchemaName ?? string.Empty;
        targetLabel.Text = comparison?.TargetProvider?.SchemaName ?? string.Empty;
        UpdateDirectionImage();
      }
    }

    public bool ChangeDirectionEnabled
    {
      get { return arrowButton.Enabled; }
      set { arrowButton.Enabled = value; }
    }

    public bool SelectedObjectsVisible
    {
      get { return selectedObjectsLabel.Visible; }
      set { selectedObjectsLabel.Visible = value; }
    }

    public string SelectedObjectsText
    {
      get { return selectedObjectsLabel.Text; }
      set { selectedObjectsLabel.Text = value; }
    }

    public string ArrowButtonToolTip
    {
      get { return toolTip.GetToolTip(arrowButton); }
      set { toolTip.SetToolTip(arrowButton, value); }
    }

    public void UpdateDirectionImage()
    {
      arrowButton.Text = comparison == null || comparison.SourceToTargetDirection ? "\u2192" : "\u2190";
    }

    protected override void Dispose(bool disposing)
    {
      if (disposing)
        toolTip.Dispose();
      base.Dispose(disposing);
    }
  }
}
