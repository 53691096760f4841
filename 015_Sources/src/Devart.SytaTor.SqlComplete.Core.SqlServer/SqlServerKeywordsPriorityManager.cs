namespace Devart.SytaTor.SqlComplete.Core.SqlServer
{
  using System;
  using Devart.SytaTor.SqlComplete.Core.Features.Common.Interfaces;

  public class SqlServerKeywordsPriorityManager : IKeywordsPriorityManager
  {
    private static readonly string[] frequentKeywords = { "SELECT", "FROM", "WHERE", "INSERT", "UPDATE", "DELETE", "JOIN", "ORDER BY", "GROUP BY", "EXEC" };

    public int GetPriority(string keyword)
    {
      int index = Array.FindIndex(frequentKeywords, item => string.Equals(item, keyword, StringComparison.OrdinalIgnoreCase));
      return index < 0 ? 0 : frequentKeywords.Length - index;
    }
  }
}
