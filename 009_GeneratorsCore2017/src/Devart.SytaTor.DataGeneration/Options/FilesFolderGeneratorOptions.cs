using System;
using System.Collections.Generic;
using System.IO;
using Devart.Shell;
using Devart.SytaTor.DataGeneration.Validate;

namespace Devart.SytaTor.DataGeneration.Options
{
  [Serializable]
  public class FilesFolderGeneratorOptions : StringGeneratorOptions
  {
    public FilesFolderGeneratorOptions()
      : this(null, null)
    {
    }

    public FilesFolderGeneratorOptions(IIocContainer container, DgColumn column)
      : base(container, column)
    {
      FileMask = "*.*";
    }

    public string FolderPath { get; set; }

    public string FileMask { get; set; }

    public bool IncludeSubfolders { get; set; }

    protected override int SuggestedMaxLength
    {
      get { return 99999; }
    }

    protected override List<ValidationSummary> GetValidateSummaries()
    {
      List<ValidationSummary> summaries = base.GetValidateSummaries();
      if (string.IsNullOrEmpty(FolderPath) || !Directory.Exists(FolderPath))
        summaries.Add(new ValidationSummary(string.Format(DataGeneratorSR.ValidationFolderNotFound, FolderPath)));

      return summaries;
    }
  }
}
