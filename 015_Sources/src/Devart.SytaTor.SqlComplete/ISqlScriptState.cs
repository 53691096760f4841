namespace Devart.SytaTor.SqlComplete
{
  using System;

  public interface ISqlScriptState : ICloneable
  {
    bool AnsiQuotes { get; set; }
  }
}
