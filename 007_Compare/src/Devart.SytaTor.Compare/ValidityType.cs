using System;

namespace Devart.SytaTor.Compare
{
  [Flags]
  public enum ValidityType
  {
    None = 0,
    TablesWithDifferentStructure = 1,
    DifferentComparisonKeyFormat = 2,
    IncompatibleColumns = 4,
    TimestampColumnMapping = 8,
    MissingInSource = 16,
    MissingInTarget = 32,
    MappingErrors = 64
  }
}
