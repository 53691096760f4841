namespace Devart.SytaTor.SqlComplete.Core.Contexts
{
  public class KeywordItem
  {
    public KeywordItem(string text, bool isFunction, bool isDataType)
    {
      Text = text;
      IsFunction = isFunction;
      IsDataType = isDataType;
    }

    public string Text { get; }

    public bool IsFunction { get; }

    public bool IsDataType { get; }
  }
}
