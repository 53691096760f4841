using System;
using System.Collections.Generic;
using Devart.SytaTor.DataGeneration.Enums;
using Devart.SytaTor.DataGeneration.Interfaces;
using Devart.SytaTor.Utils;

namespace Devart.SytaTor.DataGeneration.Generators.Defaults
{
  public abstract class DatabaseValuesGenerator : DataGenerator<object>
  {
    private List<object> values;
    private int position;

    protected DatabaseValuesGenerator(IGeneratorOptions options)
      : base(options)
    {
    }

    protected abstract List<object> ReadValues();

    protected override object GenerateNextRandom(IDgContext context)
    {
      if (values == null)
        values = ReadValues();
      if (values.Count == 0)
        return DBNull.Value;
      if (((IValueDistributionOptions)Options).ValueDistributionMode == ValueDistributionMode.Sequential)
        return values[position++ % values.Count];

      return values[Random.Next(0, values.Count - 1)];
    }

    protected static List<object> ReadValues(IDataConnectionSupport connectionSupport, string commandText, string databaseName)
    {
      List<object> result = new List<object>();
      QueryHelper.ExecuteReader(connectionSupport, commandText, null, reader =>
      {
        while (reader.Read())
        {
          if (!reader.IsDBNull(0))
            result.Add(reader.GetValue(0));
        }
      }, databaseName);
      return result;
    }
  }
}
