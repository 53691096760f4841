using System;
using System.Collections.Generic;
using System.Globalization;
using Devart.Shell;
using Devart.SytaTor.DataGeneration.Enums;
using Devart.SytaTor.DataGeneration.Interfaces;
using Devart.SytaTor.DataGeneration.Options;
using Devart.SytaTor.Utils;

namespace Devart.SytaTor.DataGeneration.Generators.Defaults
{
  public class TableValuesGenerator : DataGenerator<object>
  {
    private readonly DatabaseTableValuesGeneratorOptions tableOptions;
    private List<object> values;
    private int position;

    public TableValuesGenerator(IGeneratorOptions options)
      : base(options)
    {
      tableOptions = (DatabaseTableValuesGeneratorOptions)options;
    }

    protected override object GenerateNextRandom(IDgContext context)
    {
      if (values == null)
        values = ReadValues();
      if (values.Count == 0)
        return DBNull.Value;
      if (tableOptions.ValueDistributionMode == ValueDistributionMode.Sequential)
        return values[position++ % values.Count];

      return values[Random.Next(0, values.Count - 1)];
    }

    private List<object> ReadValues()
    {
      ISchemaObjectNameConverter converter = ServiceManager.GetContainer(tableOptions.ConnectionSupport.Provider).Resolve<ISchemaObjectNameConverter>();
      string table = string.IsNullOrEmpty(tableOptions.DatabaseName) ? converter.QuoteName(tableOptions.TableName) : converter.QuoteName(tableOptions.DatabaseName) + "." + converter.QuoteName(tableOptions.TableName);
      string commandText = string.Format(CultureInfo.InvariantCulture, "SELECT DISTINCT {0} FROM {1} WHERE {0} IS NOT NULL ORDER BY 1", converter.QuoteName(tableOptions.ColumnName), table);
      List<object> result = new List<object>();
      QueryHelper.ExecuteReader(tableOptions.ConnectionSupport, commandText, null, reader =>
      {
        while (reader.Read())
          result.Add(reader.GetValue(0));
      }, tableOptions.DatabaseName);
      return result;
    }
  }
}
