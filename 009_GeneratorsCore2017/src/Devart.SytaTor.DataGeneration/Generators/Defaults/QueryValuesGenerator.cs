using System.Collections.Generic;
using Devart.SytaTor.DataGeneration.Interfaces;
using Devart.SytaTor.DataGeneration.Options;

namespace Devart.SytaTor.DataGeneration.Generators.Defaults
{
  public class QueryValuesGenerator : DatabaseValuesGenerator
  {
    private readonly QueryValuesGeneratorOptions queryOptions;

    public QueryValuesGenerator(IGeneratorOptions options)
      : base(options)
    {
      queryOptions = (QueryValuesGeneratorOptions)options;
    }

    protected override List<object> ReadValues()
    {
      return ReadValues(queryOptions.ConnectionSupport, queryOptions.Query, queryOptions.DatabaseName);
    }
  }
}
