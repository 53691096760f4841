// Stand-in for DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit (DevExpress is not served): the range, increment and float mode of a SpinEdit.
namespace DevExpress.XtraEditors.Repository
{
  public class RepositoryItemSpinEdit : RepositoryItemButtonEdit
  {
    private decimal minValue;
    private decimal maxValue = 100;
    private decimal increment = 1;
    private bool isFloatValue = true;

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

    public decimal Increment
    {
      get { return increment; }
      set { Set(ref increment, value); }
    }

    public bool IsFloatValue
    {
      get { return isFloatValue; }
      set { Set(ref isFloatValue, value); }
    }

    public event DevExpress.XtraEditors.Controls.SpinEventHandler Spin;

    public event System.EventHandler ValueChanged;

    internal void RaiseValueChanged()
    {
      ValueChanged?.Invoke(OwnerEdit, System.EventArgs.Empty);
    }

    internal bool RaiseSpin(bool isSpinUp)
    {
      var e = new DevExpress.XtraEditors.Controls.SpinEventArgs(isSpinUp);
      Spin?.Invoke(OwnerEdit, e);
      return e.Handled;
    }
  }
}
