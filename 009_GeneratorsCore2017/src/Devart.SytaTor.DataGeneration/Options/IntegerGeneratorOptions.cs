using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using Devart.Shell;
using Devart.SytaTor.DataGeneration.Enums;
using Devart.SytaTor.DataGeneration.Interfaces;
using Devart.SytaTor.DataGeneration.Validate;

namespace Devart.SytaTor.DataGeneration.Options
{
  [Serializable]
  public class IntegerGeneratorOptions : GeneratorOptions, INullableOptions, IUniqueableOptions, IValueDistributionOptions
  {
    public IntegerGeneratorOptions(DgColumn column, DgSettings settings)
      : base(column, settings)
    {
      MinValue = DefaultMinRangeValue;
      MaxValue = DefaultMaxRangeValue;
    }

    public bool AllowNulls { get; set; }

    public int NullProportion { get; set; }

    public bool Unique { get; set; }

    public ValueDistributionMode ValueDistributionMode { get; set; }

    public int SeedValue { get; set; }

    public long MinValue { get; set; }

    public long MaxValue { get; set; }

    public virtual int DefaultMinValue
    {
      get { return int.MinValue; }
    }

    public virtual int DefaultMaxValue
    {
      get { return int.MaxValue; }
    }

    public virtual int MinAllowedValue
    {
      get { return int.MinValue; }
    }

    public virtual int MaxAllowedValue
    {
      get { return int.MaxValue; }
    }

    [XmlIgnore]
    public long MinAllowedRange
    {
      get { return MinAllowedRangeValue; }
    }

    [XmlIgnore]
    public long MaxAllowedRange
    {
      get { return MaxAllowedRangeValue; }
    }

    protected virtual long DefaultMinRangeValue
    {
      get { return DefaultMinValue; }
    }

    protected virtual long DefaultMaxRangeValue
    {
      get { return DefaultMaxValue; }
    }

    protected virtual long MinAllowedRangeValue
    {
      get { return MinAllowedValue; }
    }

    protected virtual long MaxAllowedRangeValue
    {
      get { return MaxAllowedValue; }
    }

    protected bool IsDefaultMinValueZero(DgColumn column)
    {
      if (column.IsAutoIncrement)
        return true;

      return Container != null && Container.Resolve<IDgColumnTypeHelper>().IsUnsigned(column.DataType);
    }

    protected override List<ValidationSummary> GetValidateSummaries()
    {
      List<ValidationSummary> summaries = base.GetValidateSummaries();
      if (MinValue < MinAllowedRangeValue)
        summaries.Add(new ValidationSummary(string.Format(DataGeneratorSR.ValidationMinCannotBeLessThanMinAllowed, MinAllowedRangeValue)));
      else if (MaxValue > MaxAllowedRangeValue)
        summaries.Add(new ValidationSummary(string.Format(DataGeneratorSR.ValidationMaxCannotBeMoreThanMaxAllowed, MaxAllowedRangeValue)));
      else if (MinValue > MaxValue)
        summaries.Add(new ValidationSummary(DataGeneratorSR.ValidationMinLessOrEqualToMax));

      return summaries;
    }
  }
}
