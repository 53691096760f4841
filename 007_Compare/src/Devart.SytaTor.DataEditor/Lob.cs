using System.IO;
using System.Text;

namespace Devart.SytaTor.DataEditor
{
	public class Lob : ILobData
	{
		public bool IsTextStream { get; set; }

		public Encoding Encoding { get; set; }

		public object Value { get; set; }

		public void Initialize(Stream stream)
		{
			var buffer = new MemoryStream();
			stream.CopyTo(buffer);
			byte[] bytes = buffer.ToArray();
			Value = IsTextStream ? (object)(Encoding ?? Encoding.Unicode).GetString(bytes) : bytes;
		}
	}
}
