using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using Devart.Shell;

namespace Devart.SytaTor.Controls
{
  public class SourceTargetPanelLarge : UserControl
  {
    private readonly LabelControl lbSourceCategory = CreateLabel(FontStyle.Bold);
    private readonly LabelControl lbSourceServer = CreateLabel(FontStyle.Regular);
    private readonly LabelControl lbSourceDatabase = CreateLabel(FontStyle.Regular);
    private readonly LabelControl lbTargetCategory = CreateLabel(FontStyle.Bold);
    private readonly LabelControl lbTargetServer = CreateLabel(FontStyle.Regular);
    private readonly LabelControl lbTargetDatabase = CreateLabel(FontStyle.Regular);
    private readonly LabelControl lbDirection = CreateLabel(FontStyle.Bold);
    private bool synchronizationDirection = true;

    public SourceTargetPanelLarge()
    {
      TableLayoutPanel tlpLayout = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 3, RowCount = 3, AutoSize = true };
      tlpLayout.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50f));
      tlpLayout.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 40f));
      tlpLayout.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50f));
      tlpLayout.Controls.Add(lbSourceCategory, 0, 0);
      tlpLayout.Controls.Add(lbSourceServer, 0, 1);
      tlpLayout.Controls.Add(lbSourceDatabase, 0, 2);
      tlpLayout.Controls.Add(lbDirection, 1, 1);
      tlpLayout.Controls.Add(lbTargetCategory, 2, 0);
      tlpLayout.Controls.Add(lbTargetServer, 2, 1);
      tlpLayout.Controls.Add(lbTargetDatabase, 2, 2);
      Controls.Add(tlpLayout);
      if (ServiceManager.Images != null)
      {
        lbSourceCategory.Appearance.ImageList = ServiceManager.Images.ImageList;
        lbTargetCategory.Appearance.ImageList = ServiceManager.Images.ImageList;
      }
      SynchronizationDirection = true;
    }

    public string SourceCategory
    {
      get { return lbSourceCategory.Text; }
      set { lbSourceCategory.Text = value; }
    }

    public string TargetCategory
    {
      get { return lbTargetCategory.Text; }
      set { lbTargetCategory.Text = value; }
    }

    public string SourceServer
    {
      get { return lbSourceServer.Text; }
      set { lbSourceServer.Text = value; }
    }

    public string TargetServer
    {
      get { return lbTargetServer.Text; }
      set { lbTargetServer.Text = value; }
    }

    public string SourceDatabase
    {
      get { return lbSourceDatabase.Text; }
      set { lbSourceDatabase.Text = value; }
    }

    public string TargetDatabase
    {
      get { return lbTargetDatabase.Text; }
      set { lbTargetDatabase.Text = value; }
    }

    public Trimming SourceServerTrimming
    {
      get { return lbSourceServer.Appearance.TextOptions.Trimming; }
      set { lbSourceServer.Appearance.TextOptions.Trimming = value; }
    }

    public Trimming TargetServerTrimming
    {
      get { return lbTargetServer.Appearance.TextOptions.Trimming; }
      set { lbTargetServer.Appearance.TextOptions.Trimming = value; }
    }

    public int SourceImageIndex
    {
      get { return lbSourceCategory.Appearance.ImageIndex; }
      set { lbSourceCategory.Appearance.ImageIndex = value; }
    }

    public int TargetImageIndex
    {
      get { return lbTargetCategory.Appearance.ImageIndex; }
      set { lbTargetCategory.Appearance.ImageIndex = value; }
    }

    public bool SynchronizationDirection
    {
      get { return synchronizationDirection; }
      set
      {
        synchronizationDirection = value;
        lbDirection.Text = value ? "\u2192" : "\u2190";
      }
    }

    private static LabelControl CreateLabel(FontStyle style)
    {
      LabelControl label = new LabelControl { Dock = DockStyle.Fill, AutoEllipsis = true };
      label.Appearance.FontStyleDelta = style;
      return label;
    }
  }
}
