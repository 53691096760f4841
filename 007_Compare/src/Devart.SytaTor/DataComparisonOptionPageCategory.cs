using Devart.Shell;

namespace Devart.SytaTor
{
  public class DataComparisonOptionPageCategory : OptionPageCategoryAttribute
  {
    public const string Category = "DataComparison";

    public DataComparisonOptionPageCategory()
      : base(Category)
    {
      Name = "OptionsForm_DataComparison";
      Resource = typeof(CommonServicesSR);
    }
  }
}
