using System;

namespace Devart.SytaTor.Compare
{
  [Flags]
  public enum ExecuteCustomScriptType
  {
    ExecuteCustomScriptTypeNone = 0,
    UseEmbeddedScript = 1,
    UseExternalScript = 2,
    NoScriptPath = 4
  }
}
