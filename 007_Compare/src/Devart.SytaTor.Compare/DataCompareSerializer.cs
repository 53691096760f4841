namespace Devart.SytaTor.Compare
{
  public class DataCompareSerializer : CompareSerializer
  {
    protected override string RootElementName
    {
      get { return "DataComparison"; }
    }
  }
}
