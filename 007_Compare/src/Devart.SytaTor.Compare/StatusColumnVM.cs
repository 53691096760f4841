namespace Devart.SytaTor.Compare
{
  public class StatusColumnVM
  {
    public StatusColumnVM(DataComparisonObject comparisonObject, ComparisonState comparisonState)
    {
      Value = comparisonObject.ComparisonResult;
      ComparisonState = comparisonState;
      Enabled = comparisonObject.CanIncludeInScript;
    }

    public DataComparisonResult Value { get; private set; }

    public ComparisonState ComparisonState { get; private set; }

    public bool Enabled { get; private set; }

    public string SelectedType
    {
      get { return CompareUtils.GetComparisonStateName(ComparisonState); }
    }
  }
}
