// Stand-in for DevExpress.XtraGrid.Columns.ColumnFilterInfo (DevExpress is not served): the filter set on one column.
using DevExpress.Data.Filtering;

namespace DevExpress.XtraGrid.Columns
{
  public enum ColumnFilterType
  {
    None,
    Value,
    Custom,
    AutoFilter
  }

  public class ColumnFilterInfo
  {
    public ColumnFilterInfo()
    {
    }

    public ColumnFilterInfo(ColumnFilterType type, object value, CriteriaOperator filterCriteria, string displayText)
    {
      Type = type;
      Value = value;
      FilterCriteria = filterCriteria;
      DisplayText = displayText;
    }

    public ColumnFilterType Type { get; private set; }

    public object Value { get; private set; }

    public CriteriaOperator FilterCriteria { get; private set; }

    public string DisplayText { get; private set; }

    public override bool Equals(object obj)
    {
      var other = obj as ColumnFilterInfo;
      return other != null && other.Type == Type && Equals(other.Value, Value) && other.DisplayText == DisplayText && Equals(Convert(other.FilterCriteria), Convert(FilterCriteria));
    }

    public override int GetHashCode()
    {
      return (DisplayText ?? string.Empty).GetHashCode() ^ (int) Type;
    }

    private static string Convert(CriteriaOperator criteria)
    {
      return criteria == null ? null : criteria.ToString();
    }
  }
}
