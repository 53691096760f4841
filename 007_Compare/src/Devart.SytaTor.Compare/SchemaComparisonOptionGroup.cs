using Devart.Shell.Studio;

namespace Devart.SytaTor.Compare
{
  public class SchemaComparisonOptionGroup : OptionGroupBase
  {
    public SchemaComparisonOptionGroup()
    {
      AddOption("QuoteObjectNames", true);
    }

    public bool QuoteObjectNames
    {
      get { return GetValue<bool>("QuoteObjectNames"); }
      set { SetValue("QuoteObjectNames", value); }
    }
  }
}
