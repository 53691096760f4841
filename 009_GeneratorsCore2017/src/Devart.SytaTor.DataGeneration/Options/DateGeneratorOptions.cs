using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using Devart.SytaTor.DataGeneration.Enums;
using Devart.SytaTor.DataGeneration.Interfaces;
using Devart.SytaTor.DataGeneration.Validate;

namespace Devart.SytaTor.DataGeneration.Options
{
  [Serializable]
  public class DateGeneratorOptions : GeneratorOptions, INullableOptions, IUniqueableOptions, IValueDistributionOptions, IDateOptions, IIncrementOptions, IDateTimeRangeOptions
  {
    public DateGeneratorOptions(DgColumn column, DgSettings settings)
      : base(column, settings)
    {
      MinDate = MinAllowedDate > new DateTime(2000, 1, 1) ? MinAllowedDate : new DateTime(2000, 1, 1);
      MaxDate = MaxAllowedDate < new DateTime(2030, 12, 31) ? MaxAllowedDate : new DateTime(2030, 12, 31);
      IsRandomizeDate = true;
      Increment = TimeSpan.FromDays(1);
    }

    public bool AllowNulls { get; set; }

    public int NullProportion { get; set; }

    public bool Unique { get; set; }

    public ValueDistributionMode ValueDistributionMode { get; set; }

    public int SeedValue { get; set; }

    public DateTime MinDate { get; set; }

    public DateTime MaxDate { get; set; }

    public bool IsRandomizeDate { get; set; }

    public object Increment { get; set; }

    [XmlIgnore]
    public virtual object MinIncrement
    {
      get { return TimeSpan.FromDays(1); }
    }

    [XmlIgnore]
    public virtual object MaxIncrement
    {
      get { return MaxAllowedDate - MinAllowedDate; }
    }

    public DateTimeRangeType DateTimeRange { get; set; }

    public int OffsetFromColumnMinDays { get; set; }

    public int OffsetFromColumnMaxDays { get; set; }

    [XmlIgnore]
    public TimeSpan OffsetFromColumnMinTime { get; set; }

    [XmlIgnore]
    public TimeSpan OffsetFromColumnMaxTime { get; set; }

    [XmlIgnore]
    public virtual DateTime MinAllowedDate
    {
      get { return DateTime.MinValue; }
    }

    [XmlIgnore]
    public virtual DateTime MaxAllowedDate
    {
      get { return DateTime.MaxValue; }
    }

    protected override List<ValidationSummary> GetValidateSummaries()
    {
      List<ValidationSummary> summaries = base.GetValidateSummaries();
      if (MinDate < MinAllowedDate)
        summaries.Add(new ValidationSummary(string.Format(DataGeneratorSR.ValidationMinCannotBeLessThanMinAllowed, MinAllowedDate)));
      else if (MaxDate > MaxAllowedDate)
        summaries.Add(new ValidationSummary(string.Format(DataGeneratorSR.ValidationMaxCannotBeMoreThanMaxAllowed, MaxAllowedDate)));
      else if (MinDate > MaxDate)
        summaries.Add(new ValidationSummary(DataGeneratorSR.ValidationMinLessOrEqualToMax));

      return summaries;
    }
  }
}
