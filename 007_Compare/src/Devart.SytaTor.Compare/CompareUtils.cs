using System;
using System.Collections.Generic;
using System.Linq;
using Devart.Shell;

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

    public static string GetComparisonStateName(ComparisonState state)
    {
      switch (state)
      {
        case ComparisonState.Source:
          return CompareSR.OnlySource;
        case ComparisonState.Target:
          return CompareSR.OnlyTarget;
        case ComparisonState.Different:
          return Devart.Shell.GlossaryRes.Different;
        case ComparisonState.Identical:
          return Devart.Shell.GlossaryRes.Identical;
        default:
          return Devart.Shell.GlossaryRes.Inconsistent;
      }
    }

    public static bool HasWildCard(string value)
    {
      return value.IndexOfAny(new[] { '*', '?', '[' }) >= 0;
    }

    public static bool HasObjectCustomQuery(IComparisonObject comparisonObject)
    {
      return !(comparisonObject.Source is IDbTable) || !(comparisonObject.Target is IDbTable);
    }

    public static IList<IError> CheckDataComparisonColumnsForErrors(IErrorProvider provider, DataComparisonObject comparisonObject, bool sourceToTarget, string moniker)
    {
      List<IError> errors = new List<IError>();
      if (!string.IsNullOrEmpty(comparisonObject.ValidityDescription))
        errors.Add(new ComparisonError(provider, ErrorCategory.Mapping, (sourceToTarget ? comparisonObject.Name : comparisonObject.TargetName) + ": " + comparisonObject.ValidityDescription, moniker, comparisonObject));
      return errors;
    }

    public static string GetFullFilter(DataComparisonObject comparisonObject, bool sourceToTarget)
    {
      string source = comparisonObject.IsSourceFiltered ? GlossaryRes.Source + ": " + comparisonObject.SourceSqlFilter : null;
      string target = comparisonObject.IsTargetFiltered ? GlossaryRes.Target + ": " + comparisonObject.TargetSqlFilter : null;
      return string.Join(Environment.NewLine, (sourceToTarget ? new[] { source, target } : new[] { target, source }).Where(s => s != null));
    }

    public static void ShowNotSupportedMessage(IProductInfo productInfo, string feature)
    {
      ServiceManager.Messages.ShowInformation(ServiceManager.MainWindow, CompareSR.FeatureNotSupported, feature, productInfo.GetString(ProductInfoString.ProductName));
    }
  }
}
