namespace Devart.SytaTor.Compare
{
  public enum ComparisonType
  {
    SchemaComparison,
    Schema = SchemaComparison,
    Data,
    DatabaseToDatabase
  }
}
