namespace Devart.SytaTor
{
  public sealed partial class HelpKeywords
  {
    public static readonly string ExportAdditionalQuery = "Devart.SytaTor.Oracle.ExportAdditionalQuery";

    public static readonly string ExportExpFinish = "Devart.SytaTor.Oracle.ExportExpFinish";

    public static readonly string ExportExpOptions = "Devart.SytaTor.Oracle.ExportExpOptions";

    public static readonly string ExportExpProcess = "Devart.SytaTor.Oracle.ExportExpProcess";

    public static readonly string ExportExpStart = "Devart.SytaTor.Oracle.ExportExpStart";

    public static readonly string ExportExpTable = "Devart.SytaTor.Oracle.ExportExpTable";

    public static readonly string ExportExpTablespaces = "Devart.SytaTor.Oracle.ExportExpTablespaces";

    public static readonly string ExportExpUseFile = "Devart.SytaTor.Oracle.ExportExpUseFile";

    public static readonly string ExportExpUsers = "Devart.SytaTor.Oracle.ExportExpUsers";

    public static readonly string ExportImpFinish = "Devart.SytaTor.Oracle.ExportImpFinish";

    public static readonly string ExportImpFull = "Devart.SytaTor.Oracle.ExportImpFull";

    public static readonly string ExportImpOptions = "Devart.SytaTor.Oracle.ExportImpOptions";

    public static readonly string ExportImpProcess = "Devart.SytaTor.Oracle.ExportImpProcess";

    public static readonly string ExportImpStart = "Devart.SytaTor.Oracle.ExportImpStart";

    public static readonly string ExportImpTable = "Devart.SytaTor.Oracle.ExportImpTable";

    public static readonly string ExportImpTableSelect = "Devart.SytaTor.Oracle.ExportImpTableSelect";

    public static readonly string ExportImpTablespaces = "Devart.SytaTor.Oracle.ExportImpTablespaces";

    public static readonly string ExportImpUseFile = "Devart.SytaTor.Oracle.ExportImpUseFile";

    public static readonly string ExportImpUser = "Devart.SytaTor.Oracle.ExportImpUser";

    public static readonly string ExportImpUsers = "Devart.SytaTor.Oracle.ExportImpUsers";
  }
}
