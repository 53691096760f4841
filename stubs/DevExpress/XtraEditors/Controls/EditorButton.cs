// Stand-in for DevExpress.XtraEditors.Controls.EditorButton (DevExpress is not served): a button of a button editor, by its predefined kind, with caption, shortcut and visibility.
using DevExpress.Utils;

namespace DevExpress.XtraEditors.Controls
{
  public partial class EditorButton
  {
    private readonly EditorButtonImageOptions imageOptions = new EditorButtonImageOptions();

    public EditorButton(ButtonPredefines kind)
    {
      Kind = kind;
    }

    public ButtonPredefines Kind { get; private set; }

    public bool IsLeft { get; set; }

    public string ToolTip { get; set; }

    public KeyShortcut Shortcut { get; set; }

    public bool IsDefaultButton { get; set; }

    public bool Enabled { get; set; } = true;

    public bool Visible { get; set; } = true;

    public string Caption { get; set; }

    public EditorButtonImageOptions ImageOptions
    {
      get { return imageOptions; }
    }

    public int Index
    {
      get { return Collection != null ? Collection.IndexOf(this) : -1; }
    }

    internal EditorButtonCollection Collection { get; set; }
  }
}
