using System;

namespace Devart.SytaTor
{
  public static class Constants
  {
    public static readonly Guid MySqlProviderId = new Guid("6E5C31A4-2B1D-4F0A-9C7E-5D0B8A3F1E27");

    public static readonly Guid SqlProviderId = new Guid("3D8F2B61-7C4E-4A95-B1E0-92F6A7C5D3B8");
  }
}
