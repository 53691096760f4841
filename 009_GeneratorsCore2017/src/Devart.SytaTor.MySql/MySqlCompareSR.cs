namespace Devart.SytaTor.MySql
{
  public static class MySqlCompareSR
  {
    public static string DataSynchronizationOptionDesc_LimitBulkSize
    {
      get { return "Maximum size of a bulk INSERT statement, in KB:"; }
    }

    public static string DataSynchronizationOptionName_ConvertFromArchiveEngine
    {
      get { return "Convert tables from the ARCHIVE engine"; }
    }

    public static string DataSynchronizationOptionDesc_ConvertFromArchiveEngine
    {
      get { return "Converts tables that use the ARCHIVE storage engine, which does not allow deleting rows, to another engine before population and back afterwards."; }
    }
  }
}
