// Stand-in for DevExpress.XtraEditors.ViewInfo.CheckEditViewInfo (DevExpress is not served): a check box drawn in a cell; its state follows the value (true, false, null).
using System;
using System.Windows.Forms;
using DevExpress.Utils.Drawing;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors.ViewInfo
{
  public class CheckEditViewInfo : BaseEditViewInfo
  {
    private readonly CheckObjectInfoArgs checkInfo = new CheckObjectInfoArgs();
    private readonly CheckObjectPainter checkPainter = new CheckObjectPainter();

    public CheckEditViewInfo(RepositoryItem item) : base(item)
    {
    }

    public CheckState CheckState
    {
      get { return (Item as RepositoryItemCheckEdit ?? RepositoryItemCheckEdit.Default).GetCheckState(EditValue); }
    }

    public CheckObjectInfoArgs CheckInfo
    {
      get { return checkInfo; }
    }

    public CheckObjectPainter CheckPainter
    {
      get { return checkPainter; }
    }

    public bool UseHighlightSearchAppearance { get; set; }
  }
}
