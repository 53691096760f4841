namespace Devart.SytaTor.Compare
{
  public class ColumnComparisonObject
  {
    public ColumnComparisonObject(string name, bool includeInComparison)
    {
      SourceName = TargetName = name;
      IncludeInComparison = includeInComparison;
    }

    public string SourceName { get; private set; }

    public string TargetName { get; private set; }

    public bool IncludeInComparison { get; set; }

    public ColumnConvertationWarningType WarningType
    {
      get { return ColumnConvertationWarningType.None; }
    }

    public string WarningTypeDescription
    {
      get { return string.Empty; }
    }
  }
}
