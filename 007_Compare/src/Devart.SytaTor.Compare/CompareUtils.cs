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

    public static bool HasComparisonBackup(IStorageComparison comparison)
    {
      return comparison.SourceProvider.Type == StorageTypes.Backup || comparison.TargetProvider.Type == StorageTypes.Backup;
    }

    public static bool ValidateCustomQuery(DataComparison comparison, bool isSource, IComparisonObject originalComparisonObject, string script, string name, ref string error, System.Threading.CancellationToken ct)
    {
      if (string.IsNullOrWhiteSpace(script) || string.IsNullOrWhiteSpace(name))
      {
        error = CompareSR.CustomQuery_EmptyQuery;
        return false;
      }
      if (comparison.Mapper.ComparisonObjects.Any(o => o != originalComparisonObject && !o.Unmapped && string.Equals((isSource ? o.Source : o.Target).Name, name, StringComparison.OrdinalIgnoreCase)))
      {
        error = string.Format(CompareSR.CustomQuery_NameExists, name);
        return false;
      }
      try
      {
        using (System.Data.Common.DbConnection connection = ((DatabaseMetadataProvider)(isSource ? comparison.SourceProvider : comparison.TargetProvider)).CreateConnection())
        using (System.Data.Common.DbCommand command = connection.CreateCommand())
        {
          command.CommandText = script;
          ct.ThrowIfCancellationRequested();
          command.ExecuteReader(System.Data.CommandBehavior.SchemaOnly).Dispose();
        }
      }
      catch (System.Data.Common.DbException exception)
      {
        error = exception.Message;
        return false;
      }
      return true;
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

    public static string GetOperationName(SyncActions operation)
    {
      switch (operation)
      {
        case SyncActions.Create:
          return Devart.Shell.GlossaryRes.Create;
        case SyncActions.Delete:
          return Devart.Shell.GlossaryRes.Drop;
        case SyncActions.Update:
          return Devart.Shell.GlossaryRes.Update;
        default:
          return CompareSR.None;
      }
    }

    public static string PrepareDocumentNameForReport(string documentName)
    {
      return string.Concat(System.IO.Path.GetFileNameWithoutExtension(documentName).Select(c => System.IO.Path.GetInvalidFileNameChars().Contains(c) ? '_' : c));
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
