using System;

namespace Devart.SytaTor
{
  public static class ServerInformationExtensions
  {
    // "9.2.0.6" gives 92060: the form ClientVersionNumber is compared in.
    public static int GetServerVersionNumber(this IServerInformation serverInformation, string version)
    {
      Version parsed = new Version(version.Split(' ')[0]);
      return parsed.Major * 10000 + parsed.Minor * 1000 + Math.Max(parsed.Build, 0) * 100 + Math.Max(parsed.Revision, 0) * 10;
    }
  }
}
