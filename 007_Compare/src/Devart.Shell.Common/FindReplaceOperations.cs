using System;

namespace Devart.Shell.Common
{
  [Flags]
  public enum FindReplaceOperations
  {
    None = 0,
    Find = 1,
    FindAll = 2,
    Replace = 4
  }
}
