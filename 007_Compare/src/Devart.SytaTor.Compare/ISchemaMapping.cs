namespace Devart.SytaTor.Compare
{
  public interface ISchemaMapping
  {
    ISchemaMappingData MappingData { get; }
  }
}
