namespace Devart.SytaTor.Compare
{
  public class SchemaCompareSerializer : CompareSerializer
  {
    protected override string RootElementName
    {
      get { return "SchemaComparison"; }
    }
  }
}
