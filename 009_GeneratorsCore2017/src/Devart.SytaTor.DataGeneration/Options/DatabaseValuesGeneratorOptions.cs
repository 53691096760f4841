using System;
using System.Xml.Serialization;
using Devart.SytaTor.DataGeneration.Enums;
using Devart.SytaTor.DataGeneration.Interfaces;

namespace Devart.SytaTor.DataGeneration.Options
{
  [Serializable]
  public abstract class DatabaseValuesGeneratorOptions : GeneratorOptions, INullableOptions, IUniqueableOptions, IValueDistributionOptions
  {
    protected DatabaseValuesGeneratorOptions()
    {
    }

    protected DatabaseValuesGeneratorOptions(DgColumn column, DgSettings settings)
      : base(column, settings)
    {
    }

    [XmlIgnore]
    public IDataConnectionSupport ConnectionSupport { get; set; }

    public string DatabaseName { get; set; }

    public bool AllowNulls { get; set; }

    public int NullProportion { get; set; }

    public bool Unique { get; set; }

    public ValueDistributionMode ValueDistributionMode { get; set; }

    public int SeedValue { get; set; }

    public override void Assign(DgColumn column, DgSettings settings)
    {
      base.Assign(column, settings);
      if (settings != null)
      {
        ConnectionSupport = settings.ConnectionSupport;
        DatabaseName = settings.DatabaseName;
      }
    }
  }
}
