namespace Devart.SytaTor.SqlComplete
{
  public class SqlScriptState : ISqlScriptState
  {
    public bool AnsiQuotes { get; set; }

    public object Clone()
    {
      return MemberwiseClone();
    }
  }
}
