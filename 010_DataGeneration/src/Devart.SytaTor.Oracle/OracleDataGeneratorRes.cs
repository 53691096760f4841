namespace Devart.SytaTor.Oracle
{
  public static class OracleDataGeneratorRes
  {
    public static string ConnectionPage_gridColumnSchemaName_Caption
    {
      get { return "Schema Name"; }
    }

    public static string ConnectionPage_groupControl_Text
    {
      get { return "Schemas"; }
    }

    public static string ConnectionPage_chkHideSystemSchemas_Properties_Caption
    {
      get { return "Hide S&ystem Schemas"; }
    }

    public static string ConnectionPage_btnRefresh_Text
    {
      get { return "&Refresh"; }
    }

    public static string IntervalDistributionView_gcDistribution_Text
    {
      get { return "Value distribution"; }
    }

    public static string IntervalDistributionView_lbIncrementBy_Text
    {
      get { return "Increment by"; }
    }

    public static string IntervalDistributionView_lbMonthSequental_Text
    {
      get { return "months"; }
    }

    public static string IntervalDistributionView_lbYear_Text
    {
      get { return "years"; }
    }

    public static string IntervalDistributionView_rbRandom_Properties_Caption
    {
      get { return "Random by timestamp"; }
    }

    public static string IntervalDistributionView_rbSeed_Properties_Caption
    {
      get { return "Random by seed"; }
    }

    public static string IntervalDistributionView_rbSequental_Properties_Caption
    {
      get { return "Sequential"; }
    }

    public static string OracleNumericGeneratorView_lbMax_Text
    {
      get { return "Max:"; }
    }

    public static string OracleNumericGeneratorView_lbMin_Text
    {
      get { return "Min:"; }
    }

    public static string OracleNumericGeneratorView_lbResult_Text
    {
      get { return "Stored as"; }
    }

    public static string OracleNumericGeneratorView_lbValue_Text
    {
      get { return "Value"; }
    }

    public static string YMIntervalGeneratorView_chkMonthRandom_Properties_Caption
    {
      get { return "Randomize months"; }
    }

    public static string YMIntervalGeneratorView_chkYearRandom_Properties_Caption
    {
      get { return "Randomize years"; }
    }

    public static string YMIntervalGeneratorView_lbMaxValue1_Text
    {
      get { return "Max:"; }
    }

    public static string YMIntervalGeneratorView_lbMinValue1_Text
    {
      get { return "Min:"; }
    }

    public static string YMIntervalGeneratorView_lbMonth_Text
    {
      get { return "Months"; }
    }

    public static string YMIntervalGeneratorView_lbYear_Text
    {
      get { return "Years"; }
    }

    public static string OracleDataPopulationOptionsPage_chkExcludeComments_Properties_Caption
    {
      get { return "E&xclude comments"; }
    }

    public static string OracleDataPopulationOptionsPage_chkRollbackOnError_Properties_Caption
    {
      get { return "Ro&llback changes on synchronization error"; }
    }

    public static string OracleDataPopulationOptionsPage_chkDisableForeignKeys_Properties_Caption
    {
      get { return "Disable foreign &keys"; }
    }

    public static string OracleDataPopulationOptionsPage_chkDisableIndexesAndCheckConstraints_Properties_Caption
    {
      get { return "Disable &indexes and check constraints"; }
    }

    public static string OracleDataPopulationOptionsPage_chkDisableTrigger_Properties_Caption
    {
      get { return "Disable &triggers"; }
    }

    public static string OracleDataPopulationOptionsPage_chkRestoreSessionParameters_Properties_Caption
    {
      get { return "Restore session p&arameters"; }
    }

    public static string OracleDataPopulationOptionsPage_chkUseSchemaNamePrefix_Properties_Caption
    {
      get { return "G&enerate fully qualified object names"; }
    }

    public static string OracleDataPopulationOptionsPage_chkUseSqlExtensionCommands_Properties_Caption
    {
      get { return "&Use SQL*Plus commands"; }
    }

    public static string OracleDataPopulationOptionsPage_chkIncludePrintComments_Properties_Caption
    {
      get { return "Include &print comments"; }
    }

    public static string OracleDataPopulationOptionsPage_chkSyncLobsViaFiles_Properties_Caption
    {
      get { return "Synchroni&ze LOBs via files"; }
    }

    public static string OracleDataPopulationOptionsPage_lbDirectoryLob_Text
    {
      get { return "Direct&ory:"; }
    }

    public static string OracleDataPopulationOptionsPage_btNewLobDir_Text
    {
      get { return "Ne&w..."; }
    }

    public static string OracleDataPopulationOptionsPage_lbSharedPathLob_Text
    {
      get { return "Shared path:"; }
    }

    public static string OracleDataPopulationOptionsPage_btBrowseLobPath_Text
    {
      get { return "B&rowse..."; }
    }

    public static string OracleDataPopulationOptionsPage_gbDescription_Text
    {
      get { return "Description"; }
    }

    public static string OracleDataPopulationOptionsPage_lbDescription_Text
    {
      get { return "Move the mouse cursor to the option to obtain its detailed description."; }
    }

    public static string OracleDataPopulationOptionsPage_btSaveMyDefaults_Text
    {
      get { return "&Save As My Defaults"; }
    }

    public static string OracleDataPopulationOptionsPage_btDevartDefaults_Text
    {
      get { return "&Devart Defaults"; }
    }

    public static string OracleDataPopulationOptionsPage_btMyDefaults_Text
    {
      get { return "&My Defaults"; }
    }
  }
}
