using System;
using System.Collections.Generic;
using System.Globalization;
using Devart.SytaTor.DataGeneration.Validate;
using Devart.SytaTor.Utils;

namespace Devart.SytaTor.DataGeneration.Options
{
  [Serializable]
  public abstract class DatabaseTableValuesGeneratorOptions : DatabaseValuesGeneratorOptions
  {
    protected DatabaseTableValuesGeneratorOptions()
    {
    }

    protected DatabaseTableValuesGeneratorOptions(DgColumn column, DgSettings settings)
      : base(column, settings)
    {
    }

    public string TableName { get; set; }

    public string ColumnName { get; set; }

    protected virtual string GetTableExistsScript()
    {
      return string.Format(CultureInfo.InvariantCulture, "SELECT count(*) FROM information_schema.tables WHERE table_schema = '{0}' AND table_name = '{1}'", EscapeLiteral(DatabaseName), EscapeLiteral(TableName));
    }

    protected virtual string GetColumnExistsScript()
    {
      return string.Format(CultureInfo.InvariantCulture, "SELECT count(*) FROM information_schema.columns WHERE table_schema = '{0}' AND table_name = '{1}' AND column_name = '{2}'", EscapeLiteral(DatabaseName), EscapeLiteral(TableName), EscapeLiteral(ColumnName));
    }

    protected override List<ValidationSummary> GetValidateSummaries()
    {
      List<ValidationSummary> summaries = base.GetValidateSummaries();
      if (ConnectionSupport == null)
        return summaries;

      if (Convert.ToInt64(QueryHelper.ExecuteScalar(ConnectionSupport, GetTableExistsScript(), DatabaseName), CultureInfo.InvariantCulture) == 0)
        summaries.Add(new ValidationSummary(string.Format(CultureInfo.CurrentCulture, DataGeneratorSR.ValidationTableDoesNotExist, TableName, DatabaseName)));
      else if (Convert.ToInt64(QueryHelper.ExecuteScalar(ConnectionSupport, GetColumnExistsScript(), DatabaseName), CultureInfo.InvariantCulture) == 0)
        summaries.Add(new ValidationSummary(string.Format(CultureInfo.CurrentCulture, DataGeneratorSR.ValidationColumnDoesNotExist, ColumnName, TableName)));

      return summaries;
    }

    private static string EscapeLiteral(string value)
    {
      return value == null ? string.Empty : value.Replace("\\", "\\\\").Replace("'", "''");
    }
  }
}
