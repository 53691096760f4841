using System;
using System.Collections.Generic;
using Devart.SytaTor.DataGeneration.Enums;
using Devart.SytaTor.DataGeneration.Interfaces;
using Devart.SytaTor.DataGeneration.Validate;

namespace Devart.SytaTor.DataGeneration.Options
{
  [Serializable]
  public class PythonGeneratorOptions : GeneratorOptions, INullableOptions, IUniqueableOptions, IValueDistributionOptions
  {
    public PythonGeneratorOptions()
    {
    }

    public PythonGeneratorOptions(DgColumn column, DgSettings settings)
      : base(column, settings)
    {
    }

    public string Script { get; set; }

    public bool AllowNulls { get; set; }

    public int NullProportion { get; set; }

    public bool Unique { get; set; }

    public ValueDistributionMode ValueDistributionMode { get; set; }

    public int SeedValue { get; set; }

    protected override List<ValidationSummary> GetValidateSummaries()
    {
      List<ValidationSummary> summaries = base.GetValidateSummaries();
      if (string.IsNullOrWhiteSpace(Script))
        summaries.Add(new ValidationSummary(DataGeneratorSR.ValidationScriptIsEmpty));

      return summaries;
    }
  }
}
