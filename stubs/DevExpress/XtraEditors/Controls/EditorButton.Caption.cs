// Stand-in for DevExpress.XtraEditors.Controls.EditorButton's other constructors (DevExpress is not served): a button of a kind with its caption.
namespace DevExpress.XtraEditors.Controls
{
  public partial class EditorButton
  {
    public EditorButton(ButtonPredefines kind, string caption)
      : this(kind)
    {
      Caption = caption;
    }
  }
}
