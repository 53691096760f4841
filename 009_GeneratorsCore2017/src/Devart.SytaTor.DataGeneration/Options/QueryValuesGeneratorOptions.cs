using System;
using System.Collections.Generic;
using Devart.SytaTor.DataGeneration.Validate;

namespace Devart.SytaTor.DataGeneration.Options
{
  [Serializable]
  public class QueryValuesGeneratorOptions : DatabaseValuesGeneratorOptions
  {
    public QueryValuesGeneratorOptions()
    {
    }

    public QueryValuesGeneratorOptions(DgColumn column, DgSettings settings)
      : base(column, settings)
    {
    }

    public string Query { get; set; }

    protected override List<ValidationSummary> GetValidateSummaries()
    {
      List<ValidationSummary> summaries = base.GetValidateSummaries();
      if (string.IsNullOrWhiteSpace(Query))
        summaries.Add(new ValidationSummary(DataGeneratorSR.ValidationQueryIsEmpty));

      return summaries;
    }
  }
}
