// Stand-in for DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit (DevExpress is not served): the caption and auto width of a CheckEdit.
namespace DevExpress.XtraEditors.Repository
{
  public class RepositoryItemCheckEdit : RepositoryItem
  {
    private readonly CheckEdit owner;

    internal RepositoryItemCheckEdit(CheckEdit owner)
    {
      this.owner = owner;
    }

    public bool AutoWidth
    {
      get { return owner.AutoSize; }
      set { owner.AutoSize = value; }
    }

    public string Caption
    {
      get { return owner.Text; }
      set { owner.Text = value; }
    }
  }
}
