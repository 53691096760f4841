// Stand-in for DevExpress.XtraEditors.Controls.ButtonPredefines (DevExpress is not served): the predefined kinds of editor buttons.
namespace DevExpress.XtraEditors.Controls
{
  public enum ButtonPredefines
  {
    Combo,
    Delete,
    Glyph,
    Ellipsis,
    Plus
  }
}
