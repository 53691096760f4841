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
  public class StringGeneratorOptions : GeneratorOptions, INullableOptions, IEmptyStringOptions, IUniqueableOptions, IValueDistributionOptions
  {
    private const int DefaultMaxAllowedLength = 8000;

    public StringGeneratorOptions()
      : this(null, null)
    {
    }

    public StringGeneratorOptions(IIocContainer container, DgColumn column)
      : base(container, column)
    {
      MaxAllowedLength = GetMaxStringAllowedLenght(column);
      MinLength = Math.Min(1, MaxAllowedLength);
      MaxLength = Math.Min(SuggestedMaxLength, MaxAllowedLength);
    }

    public bool AllowNulls { get; set; }

    public int NullProportion { get; set; }

    public bool AllowEmptyStrings { get; set; }

    public int EmptyStringProportion { get; set; }

    public bool Unique { get; set; }

    public ValueDistributionMode ValueDistributionMode { get; set; }

    public int SeedValue { get; set; }

    public int MinLength { get; set; }

    public int MaxLength { get; set; }

    [XmlIgnore]
    public int MaxAllowedLength { get; set; }

    protected virtual int SuggestedMaxLength
    {
      get { return 100; }
    }

    protected virtual int GetMaxStringAllowedLenght(DgColumn column)
    {
      if (column == null || column.DataType == null || column.DataType.Length <= 0)
        return DefaultMaxAllowedLength;

      return column.DataType.Length;
    }

    protected override List<ValidationSummary> GetValidateSummaries()
    {
      List<ValidationSummary> summaries = base.GetValidateSummaries();
      if (MinLength < 0)
        summaries.Add(new ValidationSummary(string.Format(DataGeneratorSR.ValidationMinLengthCannotBeLessThan, 0)));
      else if (MaxLength > MaxAllowedLength)
        summaries.Add(new ValidationSummary(string.Format(DataGeneratorSR.ValidationMaxLengthCannotBeMoreThan, MaxAllowedLength)));
      else if (MinLength > MaxLength)
        summaries.Add(new ValidationSummary(DataGeneratorSR.ValidationMinLengthLessOrEqualToMaxLength));

      return summaries;
    }
  }
}
