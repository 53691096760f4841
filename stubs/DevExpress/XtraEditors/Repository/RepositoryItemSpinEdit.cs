// Stand-in for DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit (DevExpress is not served): the range of a SpinEdit.
namespace DevExpress.XtraEditors.Repository
{
  public class RepositoryItemSpinEdit : RepositoryItemButtonEdit
  {
    private decimal minValue;
    private decimal maxValue = 100;

    public decimal MinValue
    {
      get { return minValue; }
      set { Set(ref minValue, value); }
    }

    public decimal MaxValue
    {
      get { return maxValue; }
      set { Set(ref maxValue, value); }
    }
  }
}
