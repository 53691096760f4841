// Stand-in for DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit (DevExpress is not served): the check state an edit value shows (true, false, null).
using System;
using System.Windows.Forms;

namespace DevExpress.XtraEditors.Repository
{
  public partial class RepositoryItemCheckEdit
  {
    internal static readonly RepositoryItemCheckEdit Default = new RepositoryItemCheckEdit();

    internal CheckState GetCheckState(object editValue)
    {
      return GetStateByValue(editValue, false);
    }

    protected virtual CheckState GetStateByValue(object editValue, bool checkMultiple)
    {
      if (editValue == null || editValue is DBNull)
        return CheckState.Indeterminate;
      if (editValue is CheckState)
        return (CheckState)editValue;
      return Convert.ToBoolean(editValue) ? CheckState.Checked : CheckState.Unchecked;
    }
  }
}
