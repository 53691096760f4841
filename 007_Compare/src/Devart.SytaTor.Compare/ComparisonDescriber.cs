namespace Devart.SytaTor.Compare
{
  public class ComparisonDescriber
  {
    public bool IsDone { get; set; }

    public bool Canceled { get; set; }

    public bool IsOutdated
    {
      get { return !IsDone || Canceled; }
    }
  }
}
