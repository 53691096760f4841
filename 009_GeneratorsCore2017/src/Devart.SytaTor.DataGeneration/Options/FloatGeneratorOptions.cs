using System;
using System.Collections.Generic;
using Devart.Shell;
using Devart.SytaTor.DataGeneration.Enums;
using Devart.SytaTor.DataGeneration.Interfaces;
using Devart.SytaTor.DataGeneration.Validate;

namespace Devart.SytaTor.DataGeneration.Options
{
  [Serializable]
  public class FloatGeneratorOptions : GeneratorOptions, INullableOptions, IUniqueableOptions, IValueDistributionOptions
  {
    public FloatGeneratorOptions()
      : this(null, null)
    {
    }

    public FloatGeneratorOptions(DgColumn column, DgSettings settings)
      : base(column, settings)
    {
      MinValue = DefaultMinValue;
      MaxValue = DefaultMaxValue;
    }

    public bool AllowNulls { get; set; }

    public int NullProportion { get; set; }

    public bool Unique { get; set; }

    public ValueDistributionMode ValueDistributionMode { get; set; }

    public int SeedValue { get; set; }

    public bool Unsigned { get; set; }

    public virtual int Precision { get; set; } = 15;

    public virtual int Scale { get; set; } = 2;

    public double MinValue { get; set; }

    public double MaxValue { get; set; }

    public virtual double DefaultMinValue
    {
      get { return Unsigned ? 0d : -1000000d; }
    }

    public virtual double DefaultMaxValue
    {
      get { return 1000000d; }
    }

    public virtual double MinAllowedValue
    {
      get { return Unsigned ? 0d : double.MinValue; }
    }

    public virtual double MaxAllowedValue
    {
      get { return double.MaxValue; }
    }

    public override void Assign(DgColumn column, DgSettings settings)
    {
      base.Assign(column, settings);
      if (column.DataType.Scale.HasValue && column.DataType.Scale.Value >= 0)
        Scale = column.DataType.Scale.Value;
      Unsigned = Container != null && Container.Resolve<IDgColumnTypeHelper>().IsUnsigned(column.DataType);
    }

    protected override List<ValidationSummary> GetValidateSummaries()
    {
      List<ValidationSummary> summaries = base.GetValidateSummaries();
      if (MinValue < MinAllowedValue)
        summaries.Add(new ValidationSummary(string.Format(DataGeneratorSR.ValidationMinCannotBeLessThanMinAllowed, MinAllowedValue)));
      else if (MaxValue > MaxAllowedValue)
        summaries.Add(new ValidationSummary(string.Format(DataGeneratorSR.ValidationMaxCannotBeMoreThanMaxAllowed, MaxAllowedValue)));
      else if (MinValue > MaxValue)
        summaries.Add(new ValidationSummary(DataGeneratorSR.ValidationMinLessOrEqualToMax));

      return summaries;
    }
  }
}
