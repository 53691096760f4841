using System;
using System.Collections.Generic;
using Devart.SytaTor.DataGeneration.Enums;
using Devart.SytaTor.DataGeneration.Interfaces;
using Devart.SytaTor.DataGeneration.Options;
using Devart.SytaTor.Utils;

namespace Devart.SytaTor.DataGeneration.Generators.Defaults
{
  public class QueryValuesGenerator : DataGenerator<object>
  {
    private readonly QueryValuesGeneratorOptions queryOptions;
    private List<object> values;
    private int position;

    public QueryValuesGenerator(IGeneratorOptions options)
      : base(options)
    {
      queryOptions = (QueryValuesGeneratorOptions)options;
    }

    protected override object GenerateNextRandom(IDgContext context)
    {
      if (values == null)
        values = ReadValues();
      if (values.Count == 0)
        return DBNull.Value;
      if (queryOptions.ValueDistributionMode == ValueDistributionMode.Sequential)
        return values[position++ % values.Count];

      return values[Random.Next(0, values.Count - 1)];
    }

    private List<object> ReadValues()
    {
      List<object> result = new List<object>();
      QueryHelper.ExecuteReader(queryOptions.ConnectionSupport, queryOptions.Query, null, reader =>
      {
        while (reader.Read())
        {
          if (!reader.IsDBNull(0))
            result.Add(reader.GetValue(0));
        }
      }, queryOptions.DatabaseName);
      return result;
    }
  }
}
