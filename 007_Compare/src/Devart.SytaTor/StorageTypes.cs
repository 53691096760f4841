using System;

namespace Devart.SytaTor
{
  [Flags]
  public enum StorageTypes
  {
    None = 0,
    Database = 0x1,
    Snapshot = 0x2,
    ScriptsFolder = 0x4,
    MySql = 0x8,
    PostgreSql = 0x10,
    Project = 0x20,
    Backup = 0x40,
    SourceControl = 0x80,
    VersionedSnapshot = 0x100,
    MariaDB = 0x200,
    Cloud = 0x400,
    Excel = 0x800,
    Csv = 0x1000,
    Service = 0x2000,
    MSSQLServer = 0x4000,
    BackupViewsStorage = 0x8000,
    File = 0x10000,
    Html = 0x20000,
    Array = 0x40000,
    DB = Database,
    DbDataStorage = Database,
    DataSource = Database,
    SNAPSHOT = Snapshot,
    FileStorage = Snapshot,
    SCRIPTS_FOLDER = ScriptsFolder,
    ScriptFolder = ScriptsFolder,
    ScriptDirectory = ScriptsFolder,
    FolderStorage = ScriptsFolder,
    Scripts = ScriptsFolder,
    Script = ScriptsFolder,
    Folder = ScriptsFolder,
    FileFolder = ScriptsFolder,
    PgSqlDatabase = PostgreSql,
    SdkProject = Project,
    Bak = Backup,
    BackupStorage = Backup,
    Repository = SourceControl,
    VersionControlledSnapshot = VersionedSnapshot,
    CSVFile = Csv
  }
}
