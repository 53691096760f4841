// Stand-in for DevExpress.XtraEditors.Controls.EditorButton (DevExpress is not served): a button of a button editor, by its predefined kind.
namespace DevExpress.XtraEditors.Controls
{
  public class EditorButton
  {
    public EditorButton(ButtonPredefines kind)
    {
      Kind = kind;
    }

    public ButtonPredefines Kind { get; private set; }

    public bool IsDefaultButton { get; set; }
  }
}
