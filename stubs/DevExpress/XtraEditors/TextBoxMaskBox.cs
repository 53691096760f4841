// Stand-in for DevExpress.XtraEditors.TextBoxMaskBox (DevExpress is not served): the inner text box of a text editor, raising the editor's text change.
using System;
using System.Windows.Forms;

namespace DevExpress.XtraEditors
{
  public class TextBoxMaskBox : TextBox
  {
    public TextBoxMaskBox(TextEdit ownerEdit)
    {
      OwnerEdit = ownerEdit;
    }

    public TextEdit OwnerEdit { get; private set; }

    protected override void OnTextChanged(EventArgs e)
    {
      base.OnTextChanged(e);
      RaiseEditTextChanged(e);
    }

    protected virtual void RaiseEditTextChanged(EventArgs e)
    {
    }
  }
}
