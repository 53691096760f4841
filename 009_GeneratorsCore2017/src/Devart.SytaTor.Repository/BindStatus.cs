using System;

namespace Devart.SytaTor.Repository
{
  [Flags]
  public enum BindStatus
  {
    None = 0,
    NeedFix = 1
  }
}
