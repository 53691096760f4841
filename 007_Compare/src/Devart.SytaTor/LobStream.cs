using System.IO;
using System.Text;

namespace Devart.SytaTor
{
  public class LobStream : MemoryStream, ILobData
  {
    public const string DataString = "<binary data>";

    public LobStream(byte[] data, bool isBinary)
      : base(data)
    {
      IsBinary = isBinary;
    }

    public bool IsBinary { get; private set; }

    public Stream OpenStream()
    {
      return new MemoryStream(ToArray(), false);
    }

    public override string ToString()
    {
      return IsBinary ? DataString : Encoding.UTF8.GetString(ToArray());
    }
  }
}
