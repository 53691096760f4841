// Stand-in for DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit (DevExpress is not served): the range of a SpinEdit.
namespace DevExpress.XtraEditors.Repository
{
  public class RepositoryItemSpinEdit : RepositoryItemButtonEdit
  {
    private readonly SpinEdit owner;

    internal RepositoryItemSpinEdit(SpinEdit owner)
    {
      this.owner = owner;
    }

    public decimal MinValue
    {
      get { return owner.Minimum; }
      set { owner.Minimum = value; }
    }

    public decimal MaxValue
    {
      get { return owner.Maximum; }
      set { owner.Maximum = value; }
    }
  }
}
