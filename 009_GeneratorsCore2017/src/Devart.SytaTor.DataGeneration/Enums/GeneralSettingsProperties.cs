using System;

namespace Devart.SytaTor.DataGeneration.Enums
{
  [Flags]
  public enum GeneralSettingsProperties
  {
    None = 0,
    Nulls = 1,
    EmptyString = 2,
    Unique = 4,
    ValueDistribution = 8,
    AllowNulls = Nulls,
    AllowEmptyString = EmptyString,
    GenerateUniqueValues = Unique,
    ValueDistributionMode = ValueDistribution
  }
}
