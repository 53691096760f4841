// Stand-in for DevExpress.XtraGrid.Views.Base.BaseView (DevExpress is not served): focusing the view (its grid control) and its focus event, its row count and data-update bracket.
using System;

namespace DevExpress.XtraGrid.Views.Base
{
  public abstract partial class BaseView
  {
    public event EventHandler GotFocus;

    public virtual int RowCount
    {
      get { return 0; }
    }

    public virtual void BeginDataUpdate()
    {
    }

    public virtual void EndDataUpdate()
    {
    }

    public bool Focus()
    {
      return GridControl != null && GridControl.Focus();
    }

    internal void RaiseGotFocus(EventArgs e)
    {
      GotFocus?.Invoke(this, e);
    }
  }
}
