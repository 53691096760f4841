using System;
using System.Collections.Generic;
using Devart.Shell;
using Devart.SytaTor.DataGeneration.Enums;
using Devart.SytaTor.DataGeneration.Interfaces;
using Devart.SytaTor.DataGeneration.Validate;

namespace Devart.SytaTor.DataGeneration.Options
{
  [Serializable]
  public class DecimalGeneratorOptions : GeneratorOptions, INullableOptions, IUniqueableOptions, IValueDistributionOptions
  {
    private const int MaxPrecision = 28;

    public DecimalGeneratorOptions()
      : this(null, null)
    {
    }

    public DecimalGeneratorOptions(DgColumn column, DgSettings settings)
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

    protected int precision = 10;

    public virtual int Precision
    {
      get { return precision; }
      set { precision = value; }
    }

    public virtual int Scale { get; set; }

    public decimal MinValue { get; set; }

    public decimal MaxValue { get; set; }

    public virtual decimal DefaultMinValue
    {
      get { return Unsigned ? decimal.Zero : MinAllowedValue; }
    }

    public virtual decimal DefaultMaxValue
    {
      get { return MaxAllowedValue; }
    }

    public virtual decimal MinAllowedValue
    {
      get { return Unsigned ? decimal.Zero : -MaxAllowedValue; }
    }

    public virtual decimal MaxAllowedValue
    {
      get
      {
        int precision = Math.Min(Precision, MaxPrecision);
        int scale = Math.Min(Scale, precision);
        decimal integralLimit = Pow10(precision - scale);
        return integralLimit - 1m / Pow10(scale);
      }
    }

    public override void Assign(DgColumn column, DgSettings settings)
    {
      base.Assign(column, settings);
      SetPrecisionScale(column);
      Unsigned = Container != null && Container.Resolve<IDgColumnTypeHelper>().IsUnsigned(column.DataType);
    }

    protected virtual void SetPrecisionScale(DgColumn column)
    {
      if (column.DataType.Precision.HasValue && column.DataType.Precision.Value > 0)
        Precision = column.DataType.Precision.Value;
      if (column.DataType.Scale.HasValue && column.DataType.Scale.Value >= 0)
        Scale = column.DataType.Scale.Value;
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

    private static decimal Pow10(int power)
    {
      decimal result = 1m;
      for (int i = 0; i < power; i++)
        result *= 10m;

      return result;
    }
  }
}
