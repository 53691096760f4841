// Stand-in for DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit (DevExpress is not served): button editor settings (buttons, text-edit style) and the button click.
using DevExpress.XtraEditors.Controls;

namespace DevExpress.XtraEditors.Repository
{
  public class RepositoryItemButtonEdit : RepositoryItemTextEdit
  {
    private readonly EditorButtonCollection buttons = new EditorButtonCollection();
    private TextEditStyles textEditStyle;

    public event ButtonPressedEventHandler ButtonClick;

    public EditorButtonCollection Buttons
    {
      get { return buttons; }
    }

    public TextEditStyles TextEditStyle
    {
      get { return textEditStyle; }
      set { Set(ref textEditStyle, value); }
    }

    internal void PerformButtonClick(EditorButton button)
    {
      RaiseButtonClick(new ButtonPressedEventArgs(button));
    }

    protected virtual void RaiseButtonClick(ButtonPressedEventArgs e)
    {
      ButtonClick?.Invoke(((RepositoryItem)this).OwnerEdit, e);
    }
  }
}
