// Stand-in for DevExpress.XtraEditors.Repository.RepositoryItemComboBox's drop-down settings and events (DevExpress is not served): the editor asks QueryPopUp before its list opens and raises DoubleClick.
using System;
using System.ComponentModel;
using DevExpress.XtraEditors.Controls;

namespace DevExpress.XtraEditors.Repository
{
  public partial class RepositoryItemComboBox
  {
    public event EventHandler DoubleClick;

    public event CancelEventHandler QueryPopUp;

    public ShowDropDown ShowDropDown { get; set; } = ShowDropDown.SingleClick;

    public HighlightStyle HighlightedItemStyle { get; set; }

    public bool HotTrackItems { get; set; } = true;

    internal void RaiseDoubleClick(object editor)
    {
      DoubleClick?.Invoke(editor, EventArgs.Empty);
    }

    internal void RaiseQueryPopUp(object editor, CancelEventArgs e)
    {
      QueryPopUp?.Invoke(editor, e);
    }
  }
}
