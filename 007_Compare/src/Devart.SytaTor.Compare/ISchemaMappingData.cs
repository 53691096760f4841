using System.Collections.Generic;

namespace Devart.SytaTor.Compare
{
  public interface ISchemaMappingData
  {
    IDictionary<string, IList<SchemaMappingObject>> SchemasMap { get; }
  }
}
