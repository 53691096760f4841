using System;
using System.Collections.Generic;

namespace Devart.SytaTor.Compare
{
  public class ComparisonObjectMapper : IComparisonObjectMapper
  {
    private readonly Dictionary<string, string> mappings = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);

    public ResetMapType ResetMapType { get; set; }

    public IDictionary<string, string> Mappings
    {
      get { return mappings; }
    }

    public void MapComparisonObject(string sourceName, string targetName)
    {
      mappings[sourceName] = targetName;
    }

    public void UnMapComparisonObject(string sourceName)
    {
      mappings.Remove(sourceName);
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
