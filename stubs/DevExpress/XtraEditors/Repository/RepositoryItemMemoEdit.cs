// Stand-in for DevExpress.XtraEditors.Repository.RepositoryItemMemoEdit (DevExpress is not served): the settings of a memo editor.
namespace DevExpress.XtraEditors.Repository
{
  public class RepositoryItemMemoEdit : RepositoryItemTextEdit
  {
    private System.Windows.Forms.ScrollBars scrollBars = System.Windows.Forms.ScrollBars.Vertical;
    private bool wordWrap = true;

    public System.Windows.Forms.ScrollBars ScrollBars
    {
      get { return scrollBars; }
      set
      {
        scrollBars = value;
        OnPropertiesChanged();
      }
    }

    public bool WordWrap
    {
      get { return wordWrap; }
      set
      {
        wordWrap = value;
        OnPropertiesChanged();
      }
    }
  }
}
