using System;

namespace Devart.Shell
{
  [Flags]
  public enum CapabilityFlags
  {
    None = 0,
    SupportsWordWrap = 1,
    SupportsLineNumbers = 2,
    SupportsShowWhiteSpaces = 4
  }
}
