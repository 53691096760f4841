using System;
using System.Collections.Generic;
using Devart.SytaTor.DbObjects;

namespace Devart.SytaTor.Compare
{
  public interface IComparisonObjectMapper
  {
    ResetMapType ResetMapType { get; set; }

    IDictionary<string, string> Mappings { get; }

    IList<IComparisonObject> ComparisonObjects { get; }

    IList<IDbObject> SourceUnmappedObjects { get; }

    IList<IDbObject> TargetUnmappedObjects { get; }

    bool MappingDone { get; set; }

    Func<IDbObject, IDbObject, IComparisonObject> ObjectFactory { get; set; }

    void MapComparisonObject(string sourceName, string targetName);

    IComparisonObject MapComparisonObject(IDbObject source, IDbObject target, bool customMapped);

    void UnMapComparisonObject(string sourceName);

    void UnMapComparisonObject(IComparisonObject comparisonObject, bool remap);

    void ValidateObject(IComparisonObject comparisonObject);

    string GetTargetName(string sourceName);

    void CopyTo(IComparisonObjectMapper mapper);
  }
}
