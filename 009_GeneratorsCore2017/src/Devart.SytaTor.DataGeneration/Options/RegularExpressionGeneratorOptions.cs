using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using Devart.SytaTor.DataGeneration.Enums;
using Devart.SytaTor.DataGeneration.Exceptions;
using Devart.SytaTor.DataGeneration.Generators;
using Devart.SytaTor.DataGeneration.Interfaces;
using Devart.SytaTor.DataGeneration.Validate;

namespace Devart.SytaTor.DataGeneration.Options
{
  [Serializable]
  public class RegularExpressionGeneratorOptions : GeneratorOptions, INullableOptions, IUniqueableOptions, IValueDistributionOptions
  {
    public RegularExpressionGeneratorOptions()
    {
    }

    public RegularExpressionGeneratorOptions(DgColumn column, DgSettings settings)
      : base(column, settings)
    {
    }

    public bool AllowNulls { get; set; }

    public int NullProportion { get; set; }

    public bool Unique { get; set; }

    public ValueDistributionMode ValueDistributionMode { get; set; }

    public int SeedValue { get; set; }

    public string Expression { get; set; }

    [XmlIgnore]
    public int ColumnMaxSize { get; set; }

    public override void Assign(DgColumn column, DgSettings settings)
    {
      base.Assign(column, settings);
      Expression = GetDefaultExpression(column.DataType);
      ColumnMaxSize = column.DataType.Length > 0 && !column.DataType.Precision.HasValue ? column.DataType.Length : 0;
    }

    protected virtual string GetDefaultExpression(DgColumnType dbColumnType)
    {
      return string.Empty;
    }

    protected override List<ValidationSummary> GetValidateSummaries()
    {
      List<ValidationSummary> summaries = base.GetValidateSummaries();
      try
      {
        new RegularExpressionTextBuilder(Expression);
      }
      catch (InvalidRegularExpressionException ex)
      {
        summaries.Add(new ValidationSummary(ex.Message));
      }

      return summaries;
    }
  }
}
