using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace Devart.Shell.Controls
{
  public class PanelWithCollapseButton : XtraUserControl
  {
    private readonly TransparentButton expandCollapseButton;
    private bool collapsed;

    public PanelWithCollapseButton()
    {
      expandCollapseButton = new TransparentButton { Name = "btExpandCollapse", Dock = DockStyle.Right, Width = 24 };
      expandCollapseButton.Click += ExpandCollapseButton_Click;
      Controls.Add(expandCollapseButton);
      UpdateButtonText();
    }

    public event HandledEventHandler ExpandCollapseClick;

    public TransparentButton ExpandCollapseButton
    {
      get { return expandCollapseButton; }
    }

    public bool Collapsed
    {
      get { return collapsed; }
      set
      {
        if (collapsed == value)
          return;
        collapsed = value;
        OnCollapsedChanged();
      }
    }

    protected virtual void OnCollapsedChanged()
    {
      UpdateButtonText();
    }

    private void UpdateButtonText()
    {
      expandCollapseButton.Text = collapsed ? "\u25B2" : "\u25BC";
    }

    private void ExpandCollapseButton_Click(object sender, System.EventArgs e)
    {
      HandledEventArgs args = new HandledEventArgs(false);
      if (ExpandCollapseClick != null)
        ExpandCollapseClick(this, args);
      if (!args.Handled)
        Collapsed = !Collapsed;
    }
  }
}
