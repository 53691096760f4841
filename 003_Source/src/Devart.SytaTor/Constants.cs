using System;

namespace Devart.SytaTor
{
  public static class Constants
  {
    public static readonly Guid MySqlProviderId = new Guid("6E5C31A4-2B1D-4F0A-9C7E-5D0B8A3F1E27");
  }
}
