namespace Devart.SytaTor
{
  public static partial class CompareRes
  {
    public static string CustomWildCardsValueEditor_chRegexValue_Text
    {
      get { return "Use regular expressions"; }
    }

    public static string CustomWildCardsValueEditor_this_Text
    {
      get { return "Edit Mask"; }
    }

    public static string DefaultButtonsControl_btFactoryDefaults_Text
    {
      get { return "Factory Defaults"; }
    }

    public static string DefaultButtonsControl_btMyDefaults_Text
    {
      get { return "My Defaults"; }
    }

    public static string DefaultButtonsControl_btSaveMyDefaults_Text
    {
      get { return "Save My Defaults"; }
    }

    public static string SourceTargetPanelSmall_lbSource_Text
    {
      get { return "Source"; }
    }

    public static string SourceTargetPanelSmall_lbTarget_Text
    {
      get { return "Target"; }
    }

    public static string DataComparisonControl_btFind_ToolTip
    {
      get { return "Find"; }
    }

    public static string DataComparisonControl_btVisibleColumns_ToolTip
    {
      get { return "Visible columns"; }
    }

    public static string DataSynchronizationOptionsPage_chkExcludeComments_Text
    {
      get { return "E&xclude comments"; }
    }

    public static string DatabaseSynchronizationAdditionalScriptsPage_gbBefore_Text
    {
      get { return "Scripts to execute before:"; }
    }

    public static string DatabaseSynchronizationAdditionalScriptsPage_gbAfter_Text
    {
      get { return "Scripts to execute after:"; }
    }

    public static string DatabaseSynchronizationAdditionalScriptsPage_cbIsUseEmbeddedScriptBefore_Properties_Caption
    {
      get { return "Use the script below"; }
    }

    public static string DatabaseSynchronizationAdditionalScriptsPage_cbIsUseEmbeddedScriptAfter_Properties_Caption
    {
      get { return "Use the script below"; }
    }

    public static string DatabaseSynchronizationAdditionalScriptsPage_cbIsUseExternalScriptBefore_Properties_Caption
    {
      get { return "Use the script file"; }
    }

    public static string DatabaseSynchronizationAdditionalScriptsPage_cbIsUseExternalScriptAfter_Properties_Caption
    {
      get { return "Use the script file"; }
    }

    public static string DatabaseSynchronizationAdditionalScriptsPage_chkIncludeUseBefore_Properties_Caption
    {
      get { return "Include the USE statement"; }
    }

    public static string DatabaseSynchronizationAdditionalScriptsPage_chkIncludeUseAfter_Properties_Caption
    {
      get { return "Include the USE statement"; }
    }

    public static string DatabaseSynchronizationOptionsPage_chkExecuteAsSingleTransaction_Properties_Caption
    {
      get { return "Execute as a single &transaction"; }
    }

    public static string DatabaseSynchronizationOptionsPage_gbDescription_Text
    {
      get { return "Description"; }
    }

    public static string DatabaseSynchronizationOptionsPage_pnBackup_Caption
    {
      get { return "&Back up the target database before the synchronization"; }
    }

    public static string DatabaseSynchronizationOutputPage_btScriptsFolderStructure_Text
    {
      get { return "Scripts &Folder Structure"; }
    }

    public static string DatabaseSynchronizationOutputPage_chkAppendTimestamp_Properties_Caption
    {
      get { return "&Append timestamp to the file name"; }
    }

    public static string DatabaseSynchronizationOutputPage_chkOpenFolder_Properties_Caption
    {
      get { return "O&pen the folder containing the output files"; }
    }

    public static string DatabaseSynchronizationOutputPage_chkOpenScriptInEditor_Properties_Caption
    {
      get { return "Open in the internal e&ditor"; }
    }

    public static string DatabaseSynchronizationOutputPage_chkRefreshAfter_Properties_Caption
    {
      get { return "&Refresh comparison results after successful synchronization"; }
    }

    public static string DatabaseSynchronizationOutputPage_rbOpenScriptInEditor_Properties_Caption
    {
      get { return "&Open the synchronization script in the internal editor"; }
    }

    public static string DatabaseSynchronizationOutputPage_rbSaveToFile_Properties_Caption
    {
      get { return "&Save the script to a file"; }
    }

    public static string DatabaseSynchronizationSummaryPage_lbSyncObjectsInfo_Text
    {
      get { return "{0} of {1} objects will be synchronized."; }
    }

    public static string DataComparisonResultsControl_lbSourceConflict_Text
    {
      get { return "Source"; }
    }

    public static string DataComparisonResultsControl_lbTargetConflict_Text
    {
      get { return "Target"; }
    }
  }
}
