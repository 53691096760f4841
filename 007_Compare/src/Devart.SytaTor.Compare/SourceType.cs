using System;

namespace Devart.SytaTor.Compare
{
  [Flags]
  public enum SourceType
  {
    Source = 1,
    Target = 2,
    All = Source | Target
  }
}
