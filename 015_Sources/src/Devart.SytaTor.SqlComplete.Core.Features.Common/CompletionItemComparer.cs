namespace Devart.SytaTor.SqlComplete.Core.Features.Common
{
  using System;
  using System.Collections.Generic;

  public class CompletionItemComparer : IComparer<ICompletionItem>
  {
    public int Compare(ICompletionItem x, ICompletionItem y)
    {
      int result = y.Priority.CompareTo(x.Priority);
      return result != 0 ? result : string.Compare(x.Text, y.Text, StringComparison.OrdinalIgnoreCase);
    }
  }
}
