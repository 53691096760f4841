// Stand-in for Devart.Common.LexerBehavior of Devart.Data (the maker's dotConnect core).
using System;

namespace Devart.Common
{
  [Flags]
  public enum LexerBehavior
  {
    None = 0,
    IgnoreWhiteSpaceError = 1,
    AlwaysStringToken = 2,
    ScanUnicode = 4
  }
}
