namespace Devart.SytaTor.Compare
{
  public class ColorizationItem
  {
    private readonly DataComparisonObject comparison;

    public ColorizationItem(DataComparisonObject comparison)
    {
      this.comparison = comparison;
    }

    public DataComparisonObject GetComparison()
    {
      return comparison;
    }
  }
}
