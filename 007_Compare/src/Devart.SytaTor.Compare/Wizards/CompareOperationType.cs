using System;

namespace Devart.SytaTor.Compare.Wizards
{
  [Flags]
  public enum CompareOperationType
  {
    None = 0,
    Describe = 1,
    Map = 2,
    MapNoReset = 4,
    Mapping = Map,
    SchemaMapping = 16,
    Compare = 32,
    Comparer = Compare,
    CompareEditorDataItems = 64,
    GridRebuild = 128,
    Content = 256,
    Structure = 512
  }
}
