using System.Windows.Forms;
using Devart.Shell.Controls;
using DevExpress.XtraEditors.Repository;

namespace Devart.SytaTor.Compare
{
  public class RepositoryItemComparisonDataCellCheckEdit : RepositoryItemCheckEdit
  {
    protected override CheckState GetStateByValue(object editValue, bool checkMultiple)
    {
      ICheckable checkable = editValue as ICheckable;
      return checkable == null ? base.GetStateByValue(editValue, checkMultiple) : checkable.CheckState;
    }
  }
}
