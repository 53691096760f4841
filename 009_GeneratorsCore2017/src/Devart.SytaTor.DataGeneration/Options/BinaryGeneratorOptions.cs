using System;
using System.Xml.Serialization;
using Devart.Shell;
using Devart.SytaTor.DataGeneration.Enums;
using Devart.SytaTor.DataGeneration.Interfaces;

namespace Devart.SytaTor.DataGeneration.Options
{
  [Serializable]
  public class BinaryGeneratorOptions : GeneratorOptions, INullableOptions, IUniqueableOptions, IValueDistributionOptions
  {
    private const int DefaultMaxAllowedLength = 8000;

    protected int suggestedLenghtWhenToBig = 100;

    public BinaryGeneratorOptions()
      : this(null, null)
    {
    }

    public BinaryGeneratorOptions(IIocContainer container, DgColumn column)
      : base(container, column)
    {
      SetLengths(column != null ? column.DataType : null);
    }

    public bool AllowNulls { get; set; }

    public int NullProportion { get; set; }

    public bool Unique { get; set; }

    public ValueDistributionMode ValueDistributionMode { get; set; }

    public int SeedValue { get; set; }

    public int MinLength { get; set; }

    public int MaxLength { get; set; }

    [XmlIgnore]
    public virtual int MaxAllowedLength { get; set; }

    public override void Assign(DgColumn column, DgSettings settings)
    {
      base.Assign(column, settings);
      SetLengths(column.DataType);
    }

    private void SetLengths(DgColumnType columnType)
    {
      MaxAllowedLength = columnType != null && columnType.Length > 0 ? columnType.Length : DefaultMaxAllowedLength;
      MaxLength = Math.Min(MaxAllowedLength, suggestedLenghtWhenToBig);
      MinLength = columnType != null && string.Equals(columnType.Name, "BINARY", StringComparison.OrdinalIgnoreCase) ? MaxLength : Math.Min(1, MaxLength);
    }
  }
}
