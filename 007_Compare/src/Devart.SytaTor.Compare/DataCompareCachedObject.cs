namespace Devart.SytaTor.Compare
{
  public class DataCompareCachedObject
  {
    public string Name { get; set; }

    public string Type { get; set; }

    public bool IncludeSource { get; set; }

    public bool IncludeDifferent { get; set; }

    public bool IncludeTarget { get; set; }
  }
}
