namespace Devart.SytaTor.Compare
{
  public interface IComparisonObjectMapper
  {
    void MapComparisonObject(string sourceName, string targetName);

    void UnMapComparisonObject(string sourceName);

    string GetTargetName(string sourceName);

    void CopyTo(IComparisonObjectMapper mapper);
  }
}
