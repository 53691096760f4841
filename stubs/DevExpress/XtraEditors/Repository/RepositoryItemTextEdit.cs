// Stand-in for DevExpress.XtraEditors.Repository.RepositoryItemTextEdit (DevExpress is not served): text editor settings (the input mask).
using DevExpress.XtraEditors.Mask;

namespace DevExpress.XtraEditors.Repository
{
  public class RepositoryItemTextEdit : RepositoryItem
  {
    private readonly MaskProperties mask = new MaskProperties();

    public MaskProperties Mask
    {
      get { return mask; }
    }
  }
}
