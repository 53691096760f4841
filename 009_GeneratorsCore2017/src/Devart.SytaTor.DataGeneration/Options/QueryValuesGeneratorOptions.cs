using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using Devart.SytaTor.DataGeneration.Enums;
using Devart.SytaTor.DataGeneration.Interfaces;
using Devart.SytaTor.DataGeneration.Validate;

namespace Devart.SytaTor.DataGeneration.Options
{
  [Serializable]
  public class QueryValuesGeneratorOptions : GeneratorOptions, INullableOptions, IUniqueableOptions, IValueDistributionOptions
  {
    public QueryValuesGeneratorOptions()
    {
    }

    public QueryValuesGeneratorOptions(DgColumn column, DgSettings settings)
      : base(column, settings)
    {
    }

    [XmlIgnore]
    public IDataConnectionSupport ConnectionSupport { get; set; }

    public string DatabaseName { get; set; }

    public string Query { get; set; }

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

    protected override List<ValidationSummary> GetValidateSummaries()
    {
      List<ValidationSummary> summaries = base.GetValidateSummaries();
      if (string.IsNullOrWhiteSpace(Query))
        summaries.Add(new ValidationSummary(DataGeneratorSR.ValidationQueryIsEmpty));

      return summaries;
    }
  }
}
