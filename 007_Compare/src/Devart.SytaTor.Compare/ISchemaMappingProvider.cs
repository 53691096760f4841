namespace Devart.SytaTor.Compare
{
  public interface ISchemaMappingProvider
  {
    ISchemaMapping SchemaMapping { get; }
  }
}
