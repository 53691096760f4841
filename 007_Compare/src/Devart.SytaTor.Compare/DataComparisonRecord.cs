namespace Devart.SytaTor.Compare
{
  public class DataComparisonRecord
  {
    public DataComparisonRecord(ComparisonState state, object[] source, object[] target)
    {
      State = state;
      Source = source;
      Target = target;
      Included = true;
    }

    public ComparisonState State { get; private set; }

    public object[] Source { get; private set; }

    public object[] Target { get; private set; }

    public bool Included { get; set; }
  }
}
