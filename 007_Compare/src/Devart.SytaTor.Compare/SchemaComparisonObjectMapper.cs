namespace Devart.SytaTor.Compare
{
  public class SchemaComparisonObjectMapper : ComparisonObjectMapper
  {
  }
}
