// Stand-in for DevExpress.XtraEditors.ProgressBarControl.Position (DevExpress is not served): the bar's value.
namespace DevExpress.XtraEditors
{
  public partial class ProgressBarControl
  {
    public int Position
    {
      get { return Value; }
      set { Value = value; }
    }
  }
}
