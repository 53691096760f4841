using System;

namespace Devart.SytaTor
{
  public static class Constants
  {
    public static readonly Guid MySqlProviderId = new Guid("6E5C31A4-2B1D-4F0A-9C7E-5D0B8A3F1E27");

    public static readonly Guid SqlProviderId = new Guid("3D8F2B61-7C4E-4A95-B1E0-92F6A7C5D3B8");

    public static readonly Guid OracleProviderId = new Guid("3B7F0C52-9A1E-4D6B-8F24-C05E7A9D1B38");

    public static readonly Guid OracleEventMonitorToolWindowId = new Guid("EBD84CA5-9008-41f3-BF8C-4E8A8DCF48F7");

    public static readonly string[] ExcludeSchemaList = { "SYS", "SYSTEM", "OUTLN", "DBSNMP", "XDB", "CTXSYS", "MDSYS", "ORDSYS", "WMSYS", "APPQOSSYS", "PUBLIC" };

    public const string Quote = "\"";

    public const string QuoteComa = "\", ";

    public const string Apostrof = "'";

    public const string ApostrofComa = "', ";

    public const string FileDumpDefExt = "dmp";

    public const string FileParamDefExt = "par";

    public const string FileIndexDefExt = "sql";

    public const string AnimeDLL = "shell32.dll";
  }
}
