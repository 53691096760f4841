namespace Devart.SytaTor
{
  public enum StorageTypes
  {
    None,
    Database,
    Snapshot,
    ScriptsFolder,
    MySql,
    PostgreSql,
    SourceControl,
    ScriptFolder = ScriptsFolder
  }
}
