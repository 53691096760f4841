namespace Devart.SytaTor.Compare
{
  public class SchemaDirectSynchronizationStrategy : SchemaSynchronizationStrategy
  {
  }
}
