using System;
using System.ComponentModel;
using Devart.Shell;

namespace Devart.SytaTor.DataGeneration.Oracle.Options
{
  [Serializable]
  [OptionGroup(Name = "OracleDataGenerationSync", Feature = "DataGenerator")]
  public class OracleDataSynchronizationOptions : DgDataSynchronizationOptions
  {
    public OracleDataSynchronizationOptions()
    {
      SetDefaults();
    }

    public override string OptionsId
    {
      get { return "OracleDataGenerationSync"; }
    }

    [DefaultValue(true)]
    public bool UseSchemaNamePrefix { get; set; }

    [DefaultValue(true)]
    public bool RollbackOnError { get; set; }

    [DefaultValue(false)]
    public bool DisableForeignKeys { get; set; }

    [DefaultValue(false)]
    public bool DropKeys { get; set; }

    [DefaultValue(false)]
    public bool DisableDmlTriggers { get; set; }

    [DefaultValue(false)]
    public bool ExcludeComments { get; set; }

    [DefaultValue(false)]
    public bool IncludePrintComments { get; set; }

    [DefaultValue(true)]
    public bool RestoreSessionParameters { get; set; }

    [DefaultValue(false)]
    public bool UseSqlPlusCommands { get; set; }

    [DefaultValue(false)]
    public bool SynchronizeViaFiles { get; set; }

    [DefaultValue("")]
    public string BlobFolderAlias { get; set; }

    [DefaultValue("")]
    public string FileStoragePath { get; set; }

    [DefaultValue("")]
    public string BackupPathName { get; set; }
  }
}
