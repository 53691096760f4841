using Devart.Shell;
using Devart.Shell.Studio;

namespace Devart.SytaTor.Compare
{
  [OptionGroup(Name = "SchemaCompareDocument", Feature = "SchemaComparerUI")]
  public class SchemaCompareDocumentOptionGroup : OptionGroupBase
  {
    public SchemaCompareDocumentOptionGroup()
    {
      AddOption("ComparerSortColumnsDefault", false);
      AddOption("ComparerFormatDdl", false);
    }
  }
}
