using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using Devart.Shell;
using Devart.SytaTor.DataGeneration.Enums;
using Devart.SytaTor.DataGeneration.Interfaces;

namespace Devart.SytaTor.DataGeneration.Options
{
  [Serializable]
  public abstract class WeightedListGeneratorOptions : GeneratorOptions, INullableOptions, IUniqueableOptions, IValueDistributionOptions
  {
    protected WeightedListGeneratorOptions()
    {
    }

    protected WeightedListGeneratorOptions(IIocContainer container)
      : base(container, null)
    {
    }

    protected WeightedListGeneratorOptions(DgColumn column, DgSettings settings)
      : base(column, settings)
    {
    }

    public bool AllowNulls { get; set; }

    public int NullProportion { get; set; }

    public bool Unique { get; set; }

    public ValueDistributionMode ValueDistributionMode { get; set; }

    public int SeedValue { get; set; }

    public List<WeightedListItem> Values { get; set; } = new List<WeightedListItem>();

    [XmlIgnore]
    public int? Precision { get; set; }

    [XmlIgnore]
    public int? Scale { get; set; }

    public override void Assign(DgColumn column, DgSettings settings)
    {
      base.Assign(column, settings);
      Precision = column.DataType.Precision;
      Scale = column.DataType.Scale;
      Values = GetDefaults(column.DataType).ToList();
    }

    protected abstract IEnumerable<WeightedListItem> GetDefaults(DgColumnType columnType);
  }
}
