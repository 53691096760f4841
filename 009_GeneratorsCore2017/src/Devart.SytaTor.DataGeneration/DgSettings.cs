using Devart.SytaTor.DataGeneration.Enums;

namespace Devart.SytaTor.DataGeneration
{
  public class DgSettings
  {
    public bool AllowNulls { get; set; }

    public int IncludeNullsPercent { get; set; }

    public bool AllowEmptyString { get; set; }

    public int IncludeEmptyStringPercent { get; set; }

    public bool GenerateUniqueValues { get; set; }

    public ValueDistributionMode ValueDistributionMode { get; set; }

    public IDataConnectionSupport ConnectionSupport { get; set; }

    public string DatabaseName { get; set; }
  }
}
