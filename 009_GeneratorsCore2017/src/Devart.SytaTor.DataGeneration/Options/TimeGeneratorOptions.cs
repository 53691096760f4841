using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using Devart.SytaTor.DataGeneration.Enums;
using Devart.SytaTor.DataGeneration.Interfaces;
using Devart.SytaTor.DataGeneration.Validate;

namespace Devart.SytaTor.DataGeneration.Options
{
  [Serializable]
  public class TimeGeneratorOptions : GeneratorOptions, INullableOptions, IUniqueableOptions, IValueDistributionOptions
  {
    public TimeGeneratorOptions()
      : this(null, null)
    {
    }

    public TimeGeneratorOptions(DgColumn column, DgSettings settings)
      : base(column, settings)
    {
      MinTime = TimeSpan.Zero;
      MaxTime = new TimeSpan(23, 59, 59);
    }

    public bool AllowNulls { get; set; }

    public int NullProportion { get; set; }

    public bool Unique { get; set; }

    public ValueDistributionMode ValueDistributionMode { get; set; }

    public int SeedValue { get; set; }

    [XmlIgnore]
    public TimeSpan MinTime { get; set; }

    [XmlIgnore]
    public TimeSpan MaxTime { get; set; }

    public long MinTimeTicks
    {
      get { return MinTime.Ticks; }
      set { MinTime = new TimeSpan(value); }
    }

    public long MaxTimeTicks
    {
      get { return MaxTime.Ticks; }
      set { MaxTime = new TimeSpan(value); }
    }

    [XmlIgnore]
    public virtual TimeSpan MinAllowedTime
    {
      get { return TimeSpan.Zero; }
    }

    [XmlIgnore]
    public virtual TimeSpan MaxAllowedTime
    {
      get { return new TimeSpan(0, 23, 59, 59, 999); }
    }

    protected override List<ValidationSummary> GetValidateSummaries()
    {
      List<ValidationSummary> summaries = base.GetValidateSummaries();
      if (MinTime < MinAllowedTime)
        summaries.Add(new ValidationSummary(string.Format(DataGeneratorSR.ValidationMinCannotBeLessThanMinAllowed, MinAllowedTime)));
      else if (MaxTime > MaxAllowedTime)
        summaries.Add(new ValidationSummary(string.Format(DataGeneratorSR.ValidationMaxCannotBeMoreThanMaxAllowed, MaxAllowedTime)));
      else if (MinTime > MaxTime)
        summaries.Add(new ValidationSummary(DataGeneratorSR.ValidationMinLessOrEqualToMax));

      return summaries;
    }
  }
}
