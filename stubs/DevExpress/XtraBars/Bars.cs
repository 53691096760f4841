// Stand-in for DevExpress.XtraBars.Bars (DevExpress is not served): adds bars to their manager.
namespace DevExpress.XtraBars
{
  public class Bars
  {
    private readonly BarManager manager;

    public Bars(BarManager manager)
    {
      this.manager = manager;
    }

    public void AddRange(Bar[] bars)
    {
      foreach (Bar bar in bars)
        bar.Manager = manager;
    }
  }
}
