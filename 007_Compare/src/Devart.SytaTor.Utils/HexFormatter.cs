using System;
using System.Globalization;
using System.Text;

namespace Devart.SytaTor.Utils
{
  public static class HexFormatter
  {
    private const int BytesPerLine = 16;

    public static int GetAddressWidth(byte[] bytes)
    {
      return Math.Max(4, bytes.Length.ToString("X", CultureInfo.InvariantCulture).Length);
    }

    public static string Format(byte[] bytes, int addressWidth)
    {
      StringBuilder text = new StringBuilder();
      for (int offset = 0; offset < bytes.Length; offset += BytesPerLine)
      {
        int count = Math.Min(BytesPerLine, bytes.Length - offset);
        text.Append(offset.ToString("X" + addressWidth, CultureInfo.InvariantCulture)).Append("  ");
        for (int i = 0; i < BytesPerLine; i++)
          text.Append(i < count ? bytes[offset + i].ToString("X2", CultureInfo.InvariantCulture) + " " : "   ");
        text.Append(' ');
        for (int i = 0; i < count; i++)
          text.Append(bytes[offset + i] >= 32 && bytes[offset + i] < 127 ? (char)bytes[offset + i] : '.');
        text.AppendLine();
      }
      return text.ToString();
    }
  }
}
