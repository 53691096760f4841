namespace Devart.SytaTor.Compare
{
  public class DataComparisonObjectMapper : ComparisonObjectMapper
  {
  }
}
