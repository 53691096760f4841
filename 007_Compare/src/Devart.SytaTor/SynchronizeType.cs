namespace Devart.SytaTor
{
  public enum SynchronizeType
  {
    Direct,
    Editor,
    File,
    Synchronization,
    SynchronizationScript,
    ScriptToDatabase,
    DatabaseToScript,
    MigrationScript,
    SynchronizeBothDatabases,
    ExecuteDataBase = Direct,
    ExecuteScript = Editor,
    SaveScript = File
  }
}
