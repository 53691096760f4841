// Stand-in for DevExpress.XtraEditors.TextEdit (DevExpress is not served): whether the user changed the text, the text box's Modified flag.
namespace DevExpress.XtraEditors
{
  public partial class TextEdit
  {
    public bool IsModified
    {
      get { return Modified; }
      set { Modified = value; }
    }
  }
}
