namespace Devart.SytaTor.Compare
{
  public interface IComparisonObjectMapper
  {
    ResetMapType ResetMapType { get; set; }

    void MapComparisonObject(string sourceName, string targetName);

    void UnMapComparisonObject(string sourceName);

    string GetTargetName(string sourceName);

    void CopyTo(IComparisonObjectMapper mapper);
  }
}
