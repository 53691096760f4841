using System.Collections.Generic;
using System.Globalization;
using Devart.Shell;
using Devart.SytaTor.DataGeneration.Interfaces;
using Devart.SytaTor.DataGeneration.Options;

namespace Devart.SytaTor.DataGeneration.Generators.Defaults
{
  public class TableValuesGenerator : DatabaseValuesGenerator
  {
    private readonly DatabaseTableValuesGeneratorOptions tableOptions;

    public TableValuesGenerator(IGeneratorOptions options)
      : base(options)
    {
      tableOptions = (DatabaseTableValuesGeneratorOptions)options;
    }

    public static List<object> ReadColumnValues(IDataConnectionSupport connectionSupport, string databaseName, string tableName, string columnName)
    {
      ISchemaObjectNameConverter converter = ServiceManager.GetContainer(connectionSupport.Provider).Resolve<ISchemaObjectNameConverter>();
      string table = string.IsNullOrEmpty(databaseName) ? converter.QuoteName(tableName) : converter.QuoteName(databaseName) + "." + converter.QuoteName(tableName);
      string commandText = string.Format(CultureInfo.InvariantCulture, "SELECT DISTINCT {0} FROM {1} WHERE {0} IS NOT NULL ORDER BY 1", converter.QuoteName(columnName), table);
      return ReadValues(connectionSupport, commandText, databaseName);
    }

    protected override List<object> ReadValues()
    {
      return ReadColumnValues(tableOptions.ConnectionSupport, tableOptions.DatabaseName, tableOptions.TableName, tableOptions.ColumnName);
    }
  }
}
