using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using Devart.SytaTor.DataGeneration.Enums;
using Devart.SytaTor.DataGeneration.Generators.Oracle;
using Devart.SytaTor.DataGeneration.Interfaces;
using Devart.SytaTor.DataGeneration.Options;
using Devart.SytaTor.DataGeneration.Validate;

namespace Devart.SytaTor.DataGeneration.Oracle.Options
{
  [Serializable]
  public class YMIntervalGeneratorOptions : GeneratorOptions, INullableOptions, IUniqueableOptions, IValueDistributionOptions, IValueDistributionSequential, IIncrementOptions
  {
    private const int DefaultYearPrecision = 2;

    public YMIntervalGeneratorOptions()
      : this(null, null)
    {
    }

    public YMIntervalGeneratorOptions(DgColumn column, DgSettings settings)
      : base(column, settings)
    {
      if (column == null)
        SetYearPrecision(DefaultYearPrecision);
      MinYear = 0;
      MaxYear = Math.Min(MaxAllowedYear, 10);
      MinMonth = MinAllowedMonth;
      MaxMonth = MaxAllowedMonth;
      IsRandomizeYear = IsRandomizeMonth = true;
      Increment = new YMInterval(0, 1);
    }

    public bool AllowNulls { get; set; }

    public int NullProportion { get; set; }

    public bool Unique { get; set; }

    public ValueDistributionMode ValueDistributionMode { get; set; }

    public int SeedValue { get; set; }

    public int MinYear { get; set; }

    public int MaxYear { get; set; }

    public int MinMonth { get; set; }

    public int MaxMonth { get; set; }

    [XmlIgnore]
    public int MinAllowedYear { get; private set; }

    [XmlIgnore]
    public int MaxAllowedYear { get; private set; }

    [XmlIgnore]
    public int MinAllowedMonth
    {
      get { return 0; }
    }

    [XmlIgnore]
    public int MaxAllowedMonth
    {
      get { return 11; }
    }

    public bool IsRandomizeYear { get; set; }

    public bool IsRandomizeMonth { get; set; }

    public object Increment { get; set; }

    [XmlIgnore]
    public object MinIncrement
    {
      get { return new YMInterval(0, 1); }
    }

    [XmlIgnore]
    public object MaxIncrement
    {
      get { return new YMInterval(MaxAllowedYear, MaxAllowedMonth); }
    }

    public override void Assign(DgColumn column, DgSettings settings)
    {
      base.Assign(column, settings);
      SetYearPrecision(column.DataType.Precision ?? DefaultYearPrecision);
    }

    protected override List<ValidationSummary> GetValidateSummaries()
    {
      List<ValidationSummary> summaries = base.GetValidateSummaries();
      if (MinYear < MinAllowedYear || MinMonth < MinAllowedMonth)
        summaries.Add(new ValidationSummary(string.Format(DataGeneratorSR.ValidationMinCannotBeLessThanMinAllowed, new YMInterval(MinAllowedYear, MinAllowedMonth))));
      else if (MaxYear > MaxAllowedYear || MaxMonth > MaxAllowedMonth)
        summaries.Add(new ValidationSummary(string.Format(DataGeneratorSR.ValidationMaxCannotBeMoreThanMaxAllowed, new YMInterval(MaxAllowedYear, MaxAllowedMonth))));
      else if (IsRandomizeYear && MinYear * 12 + MinMonth > MaxYear * 12 + MaxMonth)
        summaries.Add(new ValidationSummary(DataGeneratorSR.ValidationMinLessOrEqualToMax));
      return summaries;
    }

    private void SetYearPrecision(int precision)
    {
      MaxAllowedYear = (int)Math.Min(Math.Pow(10, Math.Min(precision, 9)) - 1, int.MaxValue);
      MinAllowedYear = -MaxAllowedYear;
    }
  }
}
