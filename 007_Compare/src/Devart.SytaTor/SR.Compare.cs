namespace Devart.SytaTor
{
  internal static partial class SR
  {
    public static string DataComparisonNewCmdText
    {
      get { return "New &Data Comparison..."; }
    }

    public static string DataComparisonNewCmdTooltip
    {
      get { return "Creates a new data comparison"; }
    }

    public static string OpenDataComparisonCmdText
    {
      get { return "Open Data Comparison..."; }
    }

    public static string OpenSchemaComparisonCmdText
    {
      get { return "Open Schema Comparison..."; }
    }

    public static string SchemaComparisonNewCmdText
    {
      get { return "New &Schema Comparison..."; }
    }

    public static string SchemaComparisonNewCmdToolTip
    {
      get { return "Creates a new schema comparison"; }
    }

    public static string CancelOperationQuestion
    {
      get { return "Do you want to cancel the operation?"; }
    }
  }
}
