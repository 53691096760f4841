using System;
using System.IO;
using System.Text;

namespace Devart.Shell.BinaryIO
{
  public static class BinaryStreamHelper
  {
    public static void WriteGuid(Stream stream, Guid value)
    {
      WriteBytes(stream, value.ToByteArray());
    }

    public static Guid ReadGuid(Stream stream)
    {
      return new Guid(ReadBytes(stream, 16));
    }

    public static void WriteInt32(Stream stream, int value)
    {
      WriteBytes(stream, BitConverter.GetBytes(value));
    }

    public static int ReadInt32(Stream stream)
    {
      return BitConverter.ToInt32(ReadBytes(stream, 4), 0);
    }

    public static void WriteBool(Stream stream, bool value)
    {
      stream.WriteByte(value ? (byte)1 : (byte)0);
    }

    public static bool ReadBool(Stream stream)
    {
      return ReadBytes(stream, 1)[0] != 0;
    }

    public static void WriteString(Stream stream, string value)
    {
      if (value == null)
      {
        WriteInt32(stream, -1);
        return;
      }
      byte[] bytes = Encoding.UTF8.GetBytes(value);
      WriteInt32(stream, bytes.Length);
      WriteBytes(stream, bytes);
    }

    public static string ReadString(Stream stream)
    {
      int length = ReadInt32(stream);
      return length < 0 ? null : Encoding.UTF8.GetString(ReadBytes(stream, length));
    }

    public static void WriteStreamBlock(Stream stream, MemoryStream block)
    {
      WriteInt32(stream, (int)block.Length);
      block.WriteTo(stream);
    }

    public static Stream ReadStreamBlock(Stream stream)
    {
      return new MemoryStream(ReadBytes(stream, ReadInt32(stream)), false);
    }

    private static void WriteBytes(Stream stream, byte[] bytes)
    {
      stream.Write(bytes, 0, bytes.Length);
    }

    private static byte[] ReadBytes(Stream stream, int count)
    {
      byte[] bytes = new byte[count];
      int offset = 0;
      while (offset < count)
      {
        int read = stream.Read(bytes, offset, count - offset);
        if (read <= 0)
          throw new EndOfStreamException();
        offset += read;
      }
      return bytes;
    }
  }
}
