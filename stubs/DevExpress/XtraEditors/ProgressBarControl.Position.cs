// Stand-in for DevExpress.XtraEditors.ProgressBarControl (DevExpress is not served): the bar's position and its change event.
using System;

namespace DevExpress.XtraEditors
{
  public partial class ProgressBarControl
  {
    public event EventHandler PositionChanged;

    public int Position
    {
      get { return Value; }
      set
      {
        int position = Math.Max(Minimum, Math.Min(Maximum, value));
        if (position == Value)
          return;
        Value = position;
        if (PositionChanged != null)
          PositionChanged(this, EventArgs.Empty);
      }
    }
  }
}
