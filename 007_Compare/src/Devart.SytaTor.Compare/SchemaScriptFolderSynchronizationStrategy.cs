namespace Devart.SytaTor.Compare
{
  public class SchemaScriptFolderSynchronizationStrategy : SchemaSynchronizationStrategy
  {
  }
}
