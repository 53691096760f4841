// Stand-in for DevExpress.XtraEditors.SplitContainerControl (DevExpress is not served): a WinForms split container with DevExpress' splitter position and orientation names.
using System.Windows.Forms;

namespace DevExpress.XtraEditors
{
  public partial class SplitContainerControl : SplitContainer
  {
    public SplitContainerControl()
    {
      SplitterMoved += (s, e) => OnSplitterPositionChanged();
    }

    public bool Horizontal
    {
      get { return Orientation == Orientation.Vertical; }
      set { Orientation = value ? Orientation.Vertical : Orientation.Horizontal; }
    }

    public int SplitterPosition
    {
      get { return SplitterDistance; }
      set { SplitterDistance = value; }
    }

    protected virtual void OnSplitterPositionChanged()
    {
    }
  }
}
