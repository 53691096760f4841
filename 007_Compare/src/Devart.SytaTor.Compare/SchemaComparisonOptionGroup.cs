using Devart.Shell.Studio;

namespace Devart.SytaTor.Compare
{
  public class SchemaComparisonOptionGroup : OptionGroupBase
  {
    public SchemaComparisonOptionGroup()
    {
      AddOption("QuoteObjectNames", true);
      AddOption("IgnoreCase", false);
      AddOption("UseDelimiter", false);
      AddOption("SortColumnsAndConstraints", false);
      AddOption("IsTarget", false);
    }

    public bool QuoteObjectNames
    {
      get { return GetValue<bool>("QuoteObjectNames"); }
      set { SetValue("QuoteObjectNames", value); }
    }
  }
}
