using System;
using System.Collections.Generic;
using Devart.SytaTor.DbObjects;

namespace Devart.SytaTor.Compare
{
  public class ComparisonObjectMapper : IComparisonObjectMapper
  {
    private readonly Dictionary<string, string> mappings = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
    private readonly List<IComparisonObject> comparisonObjects = new List<IComparisonObject>();
    private readonly List<IDbObject> sourceUnmappedObjects = new List<IDbObject>();
    private readonly List<IDbObject> targetUnmappedObjects = new List<IDbObject>();

    public ResetMapType ResetMapType { get; set; }

    public IDictionary<string, string> Mappings
    {
      get { return mappings; }
    }

    public IList<IComparisonObject> ComparisonObjects
    {
      get { return comparisonObjects; }
    }

    public IList<IDbObject> SourceUnmappedObjects
    {
      get { return sourceUnmappedObjects; }
    }

    public IList<IDbObject> TargetUnmappedObjects
    {
      get { return targetUnmappedObjects; }
    }

    public bool MappingDone { get; set; }

    public Func<IDbObject, IDbObject, IComparisonObject> ObjectFactory { get; set; }

    public void MapComparisonObject(string sourceName, string targetName)
    {
      mappings[sourceName] = targetName;
    }

    public IComparisonObject MapComparisonObject(IDbObject source, IDbObject target, bool customMapped)
    {
      sourceUnmappedObjects.Remove(source);
      targetUnmappedObjects.Remove(target);
      mappings[source.Name] = target.Name;
      IComparisonObject comparisonObject = ObjectFactory(source, target);
      comparisonObjects.Add(comparisonObject);
      return comparisonObject;
    }

    public void UnMapComparisonObject(string sourceName)
    {
      mappings.Remove(sourceName);
    }

    public void UnMapComparisonObject(IComparisonObject comparisonObject, bool remap)
    {
      if (!comparisonObjects.Remove(comparisonObject))
        return;
      sourceUnmappedObjects.Add(comparisonObject.Source);
      targetUnmappedObjects.Add(comparisonObject.Target);
      mappings[comparisonObject.Source.Name] = string.Empty;
    }

    public void ValidateObject(IComparisonObject comparisonObject)
    {
      DataComparisonObject dataObject = comparisonObject as DataComparisonObject;
      if (dataObject != null)
        dataObject.ValidityDescription = dataObject.KeyColumns.Count == 0 ? DataComparison.NoKeyDescription : null;
    }

    public string GetTargetName(string sourceName)
    {
      string targetName;
      return mappings.TryGetValue(sourceName, out targetName) ? targetName : sourceName;
    }

    public void CopyTo(IComparisonObjectMapper mapper)
    {
      foreach (KeyValuePair<string, string> mapping in mappings)
        mapper.MapComparisonObject(mapping.Key, mapping.Value);
    }
  }
}
