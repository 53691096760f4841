// Stand-in for DevExpress.XtraEditors.TextEdit's CustomDisplayText (DevExpress is not served): when the editor loses the focus, its handlers may give an empty value the text to show.
using System;
using DevExpress.XtraEditors.Controls;

namespace DevExpress.XtraEditors
{
  public partial class TextEdit
  {
    public event CustomDisplayTextEventHandler CustomDisplayText;

    protected override void OnLeave(EventArgs e)
    {
      base.OnLeave(e);
      if (CustomDisplayText == null)
        return;
      CustomDisplayTextEventArgs args = new CustomDisplayTextEventArgs(EditValue, Text);
      CustomDisplayText(this, args);
      Text = args.DisplayText;
    }
  }
}
