using Devart.Shell.Studio;

namespace Devart.SytaTor.Compare
{
  public class DataComparisonOptionGroup : OptionGroupBase
  {
    public DataComparisonOptionGroup()
    {
      AddOption("CompareTables", true);
      AddOption("CompareViews", false);
      AddOption("CheckIdentical", true);
      AddOption("CheckDifferent", true);
      AddOption("CheckOnlyInSource", true);
      AddOption("CheckOnlyInTarget", true);
    }

    public bool CompareTables
    {
      get { return GetValue<bool>("CompareTables"); }
      set { SetValue("CompareTables", value); }
    }

    public bool CompareViews
    {
      get { return GetValue<bool>("CompareViews"); }
      set { SetValue("CompareViews", value); }
    }
  }
}
