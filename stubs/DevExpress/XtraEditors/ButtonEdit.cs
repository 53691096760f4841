// Stand-in for DevExpress.XtraEditors.ButtonEdit (DevExpress is not served): a TextEdit with editor buttons that are clicked through PerformClick.
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Drawing;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
  public partial class ButtonEdit : TextEdit
  {
    public event ButtonPressedEventHandler ButtonClick;

    public override string EditorTypeName
    {
      get { return "ButtonEdit"; }
    }

    public new RepositoryItemButtonEdit Properties
    {
      get { return (RepositoryItemButtonEdit)base.Properties; }
    }

    public void PerformClick(EditorButton button)
    {
      OnPressButton(new EditorButtonObjectInfoArgs(button));
    }

    protected override RepositoryItemTextEdit CreateProperties()
    {
      return new RepositoryItemButtonEdit();
    }

    protected virtual void OnPressButton(EditorButtonObjectInfoArgs buttonInfo)
    {
      Properties.PerformButtonClick(buttonInfo.Button);
      ButtonClick?.Invoke(this, new ButtonPressedEventArgs(buttonInfo.Button));
    }
  }
}
