using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Serialization;
using Devart.Shell;
using Devart.SytaTor.Compare;
using Devart.SytaTor.DataGeneration.Interfaces;
using Devart.SytaTor.DataGeneration.Validate;

namespace Devart.SytaTor.DataGeneration.Options
{
  [Serializable]
  public abstract class GeneratorOptions : IGeneratorOptions
  {
    protected GeneratorOptions()
    {
    }

    protected GeneratorOptions(IIocContainer container, DgColumn column)
    {
      Container = container;
      if (column != null)
        ColumnType = column.DataType;
    }

    protected GeneratorOptions(DgColumn column, DgSettings settings)
    {
      if (column != null)
        Assign(column, settings);
    }

    [XmlIgnore]
    [Browsable(false)]
    public IIocContainer Container { get; set; }

    [XmlIgnore]
    [Browsable(false)]
    public DgColumnType ColumnType { get; set; }

    [XmlIgnore]
    [Browsable(false)]
    public int RowsCountToGenerate { get; set; }

    [XmlIgnore]
    [Browsable(false)]
    public CollationInfo Collation { get; set; }

    public virtual void Assign(DgColumn column, DgSettings settings)
    {
      ColumnType = column.DataType;
      Collation = column.Collation;
    }

    public List<ValidationSummary> GetValidationSummaries()
    {
      return GetValidateSummaries() ?? new List<ValidationSummary>();
    }

    protected virtual List<ValidationSummary> GetValidateSummaries()
    {
      return new List<ValidationSummary>();
    }

    protected List<ValidationSummary> GetValidateMinMax<T>() where T : IComparable
    {
      var summaries = new List<ValidationSummary>();
      var options = this as IMinMaxValueOptions;
      if (options == null)
        return summaries;
      T minValue = (T)options.MinValue;
      T maxValue = (T)options.MaxValue;
      if (minValue.CompareTo(options.MinAllowedValue) < 0)
        summaries.Add(new ValidationSummary(string.Format(DataGeneratorSR.ValidationMinCannotBeLessThanMinAllowed, options.MinAllowedValue)));
      else if (maxValue.CompareTo(options.MaxAllowedValue) > 0)
        summaries.Add(new ValidationSummary(string.Format(DataGeneratorSR.ValidationMaxCannotBeMoreThanMaxAllowed, options.MaxAllowedValue)));
      else if (minValue.CompareTo(maxValue) > 0)
        summaries.Add(new ValidationSummary(DataGeneratorSR.ValidationMinLessOrEqualToMax));
      return summaries;
    }
  }
}
