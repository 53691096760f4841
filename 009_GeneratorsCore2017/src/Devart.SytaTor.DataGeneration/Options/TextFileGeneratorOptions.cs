using System;
using System.Collections.Generic;
using System.IO;
using Devart.SytaTor.DataGeneration.Validate;

namespace Devart.SytaTor.DataGeneration.Options
{
  [Serializable]
  public class TextFileGeneratorOptions : StringGeneratorOptions
  {
    public TextFileGeneratorOptions()
      : this(null, null)
    {
    }

    public TextFileGeneratorOptions(DgColumn column, DgSettings settings)
      : base(null, column)
    {
      if (column != null)
        Assign(column, settings);
    }

    public string FileName { get; set; }

    protected override int SuggestedMaxLength
    {
      get { return 1000; }
    }

    protected override List<ValidationSummary> GetValidateSummaries()
    {
      List<ValidationSummary> summaries = base.GetValidateSummaries();
      if (string.IsNullOrEmpty(FileName) || !File.Exists(FileName))
        summaries.Add(new ValidationSummary(string.Format(DataGeneratorSR.ValidationFileNotFound, FileName)));

      return summaries;
    }
  }
}
