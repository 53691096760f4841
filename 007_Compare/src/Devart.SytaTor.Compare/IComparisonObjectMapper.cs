using System.Collections.Generic;

namespace Devart.SytaTor.Compare
{
  public interface IComparisonObjectMapper
  {
    ResetMapType ResetMapType { get; set; }

    IDictionary<string, string> Mappings { get; }

    void MapComparisonObject(string sourceName, string targetName);

    void UnMapComparisonObject(string sourceName);

    string GetTargetName(string sourceName);

    void CopyTo(IComparisonObjectMapper mapper);
  }
}
