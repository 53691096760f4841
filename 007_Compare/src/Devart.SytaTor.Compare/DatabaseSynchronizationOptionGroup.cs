using Devart.Shell;
using Devart.Shell.Studio;

namespace Devart.SytaTor.Compare
{
  [OptionGroupController(typeof(DatabaseSynchronizationOptionGroupController))]
  public class DatabaseSynchronizationOptionGroup : OptionGroupBase
  {
    public DatabaseSynchronizationOptionGroup()
    {
      AddOption("SynchronizeType", Devart.SytaTor.SynchronizeType.Editor);
      AddOption("SynchronizationFileName", string.Empty);
      AddOption("SynchronizationEditorFileName", string.Empty);
      AddOption("OpenScriptInEditor", false);
      AddOption("RefreshAfterSynchronization", true);
      AddOption("AppendTimestamp", false);
      AddOption("TimeStampFormat", "yyyyMMdd_HHmmss");
      AddOption("ExecuteAsSingleTransaction", true);
      AddOption("BackupDatabase", false);
      AddOption("BackupPathName", string.Empty);
      AddOption("ExcludeComments", false);
      AddOption("SynchronizeViaFiles", false);
      AddOption("FileStoragePath", string.Empty);
      AddOption("ExecuteCustomScriptTypeBefore", ExecuteCustomScriptType.ExecuteCustomScriptTypeNone);
      AddOption("ExecuteCustomScriptTypeAfter", ExecuteCustomScriptType.ExecuteCustomScriptTypeNone);
      AddOption("EmbeddedScriptBefore", string.Empty);
      AddOption("EmbeddedScriptAfter", string.Empty);
      AddOption("ExternalScriptBefore", string.Empty);
      AddOption("ExternalScriptAfter", string.Empty);
      AddOption("IncludeStatementUSEBefore", false);
      AddOption("IncludeStatementUSEAfter", false);
      AddOption("GenerateScriptHeader", true);
    }

    public SynchronizeType SynchronizeType
    {
      get { return GetValue<SynchronizeType>("SynchronizeType"); }
      set { SetValue("SynchronizeType", value); }
    }

    public string SynchronizationFileName
    {
      get { return GetValue<string>("SynchronizationFileName"); }
      set { SetValue("SynchronizationFileName", value); }
    }

    public bool ExecuteAsSingleTransaction
    {
      get { return GetValue<bool>("ExecuteAsSingleTransaction"); }
      set { SetValue("ExecuteAsSingleTransaction", value); }
    }

    public bool BackupDatabase
    {
      get { return GetValue<bool>("BackupDatabase"); }
      set { SetValue("BackupDatabase", value); }
    }

    public string BackupPathName
    {
      get { return GetValue<string>("BackupPathName"); }
      set { SetValue("BackupPathName", value); }
    }

    public bool ExcludeComments
    {
      get { return GetValue<bool>("ExcludeComments"); }
      set { SetValue("ExcludeComments", value); }
    }
  }
}
