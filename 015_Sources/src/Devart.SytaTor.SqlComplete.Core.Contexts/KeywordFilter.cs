namespace Devart.SytaTor.SqlComplete.Core.Contexts
{
  using System;

  public static class KeywordFilter
  {
    public static readonly Predicate<KeywordItem> ExcludeFunction = keyword => !keyword.IsFunction;

    public static readonly Predicate<KeywordItem> ExcludeDataType = keyword => !keyword.IsDataType;
  }
}
