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
    None,
    DoNotSynchronize = None,
    ExecuteDataBase = Direct,
    Database = Direct,
    Synchronize = Direct,
    SynchronousUpdateProvidersMetadata = Direct,
    Schema = Direct,
    SynchronizeBothDatabases = Direct,
    ExecuteScript = Editor,
    ScriptAndOpenEditor = Editor,
    Script = Editor,
    SaveScript = File,
    ScriptToFile = File,
    SaveToDisk = File,
    GenerateSynchronizationScript = File
  }
}
