using System;
using System.Globalization;
using System.Xml;
using System.Xml.Linq;
using Devart.Shell;
using Devart.SytaTor.Snapshot;

namespace Devart.SytaTor.Compare
{
  public class SnapshotMetadataProvider : IMetadataProvider
  {
    public SnapshotMetadataProvider(IIocContainer container, string snapshotPath)
    {
      SnapshotPath = snapshotPath;
    }

    public StorageTypes Type
    {
      get { return StorageTypes.Snapshot; }
    }

    public string SnapshotPath { get; private set; }

    public ISnapshotInfo SnapshotInfo { get; private set; }

    public string SchemaName
    {
      get { return SnapshotInfo == null ? null : SnapshotInfo.DatabaseName; }
      set { }
    }

    public bool IsValid
    {
      get { return !string.IsNullOrEmpty(SnapshotPath); }
    }

    public bool IsOpen
    {
      get { return SnapshotInfo != null; }
    }

    public IDataConnectionSupport ConnectionSupport
    {
      get { return null; }
    }

    public void Open()
    {
      XElement root;
      try
      {
        root = XDocument.Load(SnapshotPath).Root;
      }
      catch (XmlException ex)
      {
        throw new InvalidSnapshotException(ex.Message, ex);
      }
      if (root.Name != "Snapshot")
        throw new InvalidSnapshotException(string.Format("'{0}' is not a schema snapshot.", SnapshotPath));
      SnapshotInfo = new SnapshotInfo
      {
        DatabaseName = (string)root.Attribute("Database"),
        ServerName = (string)root.Attribute("Server"),
        ServerVersion = (string)root.Attribute("ServerVersion"),
        Date = DateTime.Parse((string)root.Attribute("Date"), CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind)
      };
    }
  }
}
