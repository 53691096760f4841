namespace Devart.SytaTor.Compare
{
  public class DataSourceExportOptions
  {
    public DataSourceExportOptions()
    {
      ScriptsFolderStructureOptions = new ScriptsFolderSynchronizationOptionGroup();
    }

    public ScriptsFolderSynchronizationOptionGroup ScriptsFolderStructureOptions { get; private set; }
  }
}
