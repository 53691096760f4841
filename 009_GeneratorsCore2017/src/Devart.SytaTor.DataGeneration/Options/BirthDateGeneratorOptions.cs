using System;
using System.Collections.Generic;
using Devart.SytaTor.DataGeneration.Enums;
using Devart.SytaTor.DataGeneration.Interfaces;
using Devart.SytaTor.DataGeneration.Validate;

namespace Devart.SytaTor.DataGeneration.Options
{
  [Serializable]
  public class BirthDateGeneratorOptions : GeneratorOptions, INullableOptions, IUniqueableOptions, IValueDistributionOptions
  {
    public BirthDateGeneratorOptions()
      : this(null, null)
    {
    }

    public BirthDateGeneratorOptions(DgColumn column, DgSettings settings)
      : base(column, settings)
    {
      MinAge = 18;
      MaxAge = 65;
    }

    public bool AllowNulls { get; set; }

    public int NullProportion { get; set; }

    public bool Unique { get; set; }

    public ValueDistributionMode ValueDistributionMode { get; set; }

    public int SeedValue { get; set; }

    public int MinAge { get; set; }

    public int MaxAge { get; set; }

    protected override List<ValidationSummary> GetValidateSummaries()
    {
      List<ValidationSummary> summaries = base.GetValidateSummaries();
      if (MinAge < 0)
        summaries.Add(new ValidationSummary(string.Format(DataGeneratorSR.ValidationMinCannotBeLessThanMinAllowed, 0)));
      else if (MaxAge > 150)
        summaries.Add(new ValidationSummary(string.Format(DataGeneratorSR.ValidationMaxCannotBeMoreThanMaxAllowed, 150)));
      else if (MinAge > MaxAge)
        summaries.Add(new ValidationSummary(DataGeneratorSR.ValidationMinLessOrEqualToMax));

      return summaries;
    }
  }
}
