// Stand-in for DevExpress.XtraEditors.Controls.EditorButton (DevExpress is not served): the default button is an ellipsis button.
namespace DevExpress.XtraEditors.Controls
{
  public partial class EditorButton
  {
    public EditorButton()
      : this(ButtonPredefines.Ellipsis)
    {
    }
  }
}
