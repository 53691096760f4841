using System;
using System.Xml;

namespace Devart.SytaTor.Compare
{
  public delegate void ReadCustomTagDelegate(XmlReader reader);

  public delegate void WriteCustomTagDelegate(XmlWriter writer);

  public delegate IDataConnectionSupport CreateConnectionDelegate(IDataConnectionModel dataConnectionModel);

  public class CompareSerializationSettings
  {
    public CompareSerializationSettings(IStorageComparison comparison, ReadCustomTagDelegate readCustomTag, WriteCustomTagDelegate writeCustomTag, CreateConnectionDelegate createConnection)
    {
      Comparison = comparison;
      ReadCustomTag = readCustomTag;
      WriteCustomTag = writeCustomTag;
      CreateConnection = createConnection;
    }

    public IStorageComparison Comparison { get; private set; }

    public ReadCustomTagDelegate ReadCustomTag { get; private set; }

    public WriteCustomTagDelegate WriteCustomTag { get; private set; }

    public CreateConnectionDelegate CreateConnection { get; private set; }

    public string Moniker { get; set; }

    public string SorceFolderPath { get; set; }

    public string TargetFolderPath { get; set; }
  }
}
