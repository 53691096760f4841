namespace Devart.SytaTor.Compare
{
  public class SchemaMappingObject
  {
    public string TargetSchema { get; set; }
  }
}
