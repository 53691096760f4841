using System;
using System.Text;

namespace Devart.Shell
{
  public class ShowSystemInfoException : Exception
  {
    public ShowSystemInfoException(Version productVersion)
      : base(GetSystemInfo(productVersion))
    {
      ProductVersion = productVersion;
    }

    public Version ProductVersion { get; private set; }

    private static string GetSystemInfo(Version productVersion)
    {
      StringBuilder info = new StringBuilder();
      info.AppendLine(string.Format("{0}: {1}", GlossaryRes.Version, productVersion));
      info.AppendLine(string.Format("OS: {0} ({1})", Environment.OSVersion, Environment.Is64BitOperatingSystem ? "64-bit" : "32-bit"));
      info.AppendLine(string.Format("Process: {0}", Environment.Is64BitProcess ? "64-bit" : "32-bit"));
      info.AppendLine(string.Format("CLR: {0}", Environment.Version));
      return info.ToString();
    }
  }
}
