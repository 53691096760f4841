using System;
using System.Linq;

namespace Devart.SytaTor.Compare
{
  public static class CompareUtils
  {
    public static bool ProcessError(ComparisonErrorEventArgs e, System.Windows.Forms.IWin32Window owner, IComparisonDocument document, bool ignoreErrors)
    {
      if (!ignoreErrors)
        ignoreErrors = Devart.Shell.ServiceManager.Messages.AskQuestion(owner, CompareSR.ComparisonErrorIgnoreQuestion, e.Error.Message);
      e.Ignore = ignoreErrors;
      return ignoreErrors;
    }

    public static string MergeRegularExpression(string value)
    {
      return string.Join("|", value.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries).Select(s => s.Trim()).Where(s => s.Length > 0));
    }

    public static bool HasWildCard(string value)
    {
      return value.IndexOfAny(new[] { '*', '?', '[' }) >= 0;
    }

    public static bool HasObjectCustomQuery(IComparisonObject comparisonObject)
    {
      return !(comparisonObject.Source is IDbTable) || !(comparisonObject.Target is IDbTable);
    }
  }
}
