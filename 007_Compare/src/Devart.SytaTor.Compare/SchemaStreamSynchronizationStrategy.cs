namespace Devart.SytaTor.Compare
{
  public class SchemaStreamSynchronizationStrategy : SchemaSynchronizationStrategy
  {
    public string FileName { get; set; }
  }
}
