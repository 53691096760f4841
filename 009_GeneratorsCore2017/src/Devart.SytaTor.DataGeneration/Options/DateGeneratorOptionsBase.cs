using System;
using System.Xml.Serialization;
using Devart.SytaTor.DataGeneration.Enums;
using Devart.SytaTor.DataGeneration.Interfaces;

namespace Devart.SytaTor.DataGeneration.Options
{
  [Serializable]
  public abstract class DateGeneratorOptionsBase<T> : GeneratorOptions, INullableOptions, IUniqueableOptions, IValueDistributionOptions, IValueDistributionSequential, IIncrementOptions, IDateTimeRangeOptions
  {
    protected DateGeneratorOptionsBase(DgColumn column, DgSettings settings)
      : base(column, settings)
    {
    }

    public bool AllowNulls { get; set; }

    public int NullProportion { get; set; }

    public bool Unique { get; set; }

    public ValueDistributionMode ValueDistributionMode { get; set; }

    public int SeedValue { get; set; }

    public object Increment { get; set; }

    [XmlIgnore]
    public abstract object MinIncrement { get; }

    [XmlIgnore]
    public abstract object MaxIncrement { get; }

    public DateTimeRangeType DateTimeRange { get; set; }

    public int OffsetFromColumnMinDays { get; set; }

    public int OffsetFromColumnMaxDays { get; set; }

    [XmlIgnore]
    public TimeSpan OffsetFromColumnMinTime { get; set; }

    [XmlIgnore]
    public TimeSpan OffsetFromColumnMaxTime { get; set; }
  }
}
