namespace Devart.SytaTor
{
  public static partial class CompareRes
  {
    public static string DataSourceExportForm_lbDestinationPath_Text
    {
      get { return "Scripts folder path:"; }
    }

    public static string DataSourceExportForm_lnSource_Text
    {
      get { return "Source"; }
    }

    public static string DataSourceExportForm_lbSourceType_Text
    {
      get { return "Source type:"; }
    }

    public static string DataSourceExportForm_chkDecrypt_Properties_Caption
    {
      get { return "Decrypt encrypted objects"; }
    }

    public static string DataSourceExportForm_lnDestination_Text
    {
      get { return "Destination"; }
    }

    public static string DataSourceExportForm_lbDestinationType_Text
    {
      get { return "Destination type:"; }
    }

    public static string DataSourceExportForm_chkCompress_Properties_Caption
    {
      get { return "Compress snapshot"; }
    }

    public static string DataSourceExportForm_chkIncludeData_Properties_Caption
    {
      get { return "Include table data"; }
    }

    public static string DataSourceExportForm_btScriptsFolderStructure_Text
    {
      get { return "Folder Structure..."; }
    }

    public static string DataSourceExportForm_btSaveCmdLine_Text
    {
      get { return "Save Command Line..."; }
    }

    public static string DataSourceExportForm_btOk_Text
    {
      get { return "Create"; }
    }

    public static string DataSourceExportForm_btCancel_Text
    {
      get { return "Cancel"; }
    }
  }
}
