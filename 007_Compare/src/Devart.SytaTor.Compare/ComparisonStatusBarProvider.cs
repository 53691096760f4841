namespace Devart.SytaTor.Compare
{
  public class ComparisonStatusBarProvider
  {
  }
}
