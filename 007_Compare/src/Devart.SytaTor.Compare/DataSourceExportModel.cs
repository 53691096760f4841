namespace Devart.SytaTor.Compare
{
  public class DataSourceExportModel
  {
    public IDataConnectionSupport Connection { get; set; }

    public string Database { get; set; }

    public bool DecryptObjects { get; set; }

    public bool IncludeData { get; set; }

    public StorageTypes SourceType { get; set; }

    public StorageTypes DestinationType { get; set; }

    public string DestinationPath { get; set; }

    public string SourcePath { get; set; }

    public string SourceSnapshotPath { get; set; }

    public string SourceFolderPath { get; set; }

    public bool CompressSnapshot { get; set; }
  }
}
