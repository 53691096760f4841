namespace Devart.SytaTor.Oracle
{
  internal static class OracleWizardsRes
  {
    public static string ExportOptionsPage_chkCompress_Text
    {
      get { return "Com&press"; }
    }

    public static string ExportOptionsPage_chkConsistent_Text
    {
      get { return "Con&sistent"; }
    }

    public static string ExportOptionsPage_chkConstraints_Text
    {
      get { return "&Constraints"; }
    }

    public static string ExportOptionsPage_chkDirect_Text
    {
      get { return "&Direct"; }
    }

    public static string ExportOptionsPage_chkGrants_Text
    {
      get { return "&Grants"; }
    }

    public static string ExportOptionsPage_chkIndexes_Text
    {
      get { return "&Table indexes"; }
    }

    public static string ExportOptionsPage_chkRows_Text
    {
      get { return "Table data &rows"; }
    }

    public static string ExportOptionsPage_chkTriggers_Text
    {
      get { return "&Triggers"; }
    }

    public static string ExportOptionsPage_lbAdditional_Text
    {
      get { return "Additional objects to export"; }
    }

    public static string ExportOptionsPage_lbSettings_Text
    {
      get { return "Settings"; }
    }

    public static string ExportSpacesPage_chkReadOnly_Text
    {
      get { return "&Make tablespaces online and read only"; }
    }

    public static string ExportTablePage_btQuery_Text
    {
      get { return "&Additional query..."; }
    }

    public static string ExportTablePage_chkShowAll_Text
    {
      get { return "&Show all tables"; }
    }

    public static string ImportFullPage_lbImportUser_Text
    {
      get { return "User to import to:"; }
    }

    public static string ImportFullPage_lbIncrementalImport_Text
    {
      get { return "Incremental import"; }
    }

    public static string ImportFullPage_rbNone_Text
    {
      get { return "Non&e"; }
    }

    public static string ImportFullPage_rbRestore_Text
    {
      get { return "&Restore"; }
    }

    public static string ImportFullPage_rbSpecify_Text
    {
      get { return "S&pecify..."; }
    }

    public static string ImportFullPage_rbSystem_Text
    {
      get { return "&System"; }
    }

    public static string ImportOptionsPage_chkCommit_Text
    {
      get { return "Co&mmit after each array insert"; }
    }

    public static string ImportOptionsPage_chkConstraints_Text
    {
      get { return "&Constraints"; }
    }

    public static string ImportOptionsPage_chkGrants_Text
    {
      get { return "&Grants"; }
    }

    public static string ImportOptionsPage_chkIgnore_Text
    {
      get { return "Ignore creation &errors"; }
    }

    public static string ImportOptionsPage_chkIndexes_Text
    {
      get { return "&Table indexes"; }
    }

    public static string ImportOptionsPage_chkReuse_Text
    {
      get { return "Reuse existing data &files"; }
    }

    public static string ImportOptionsPage_chkRows_Text
    {
      get { return "Table data &rows"; }
    }

    public static string ImportOptionsPage_chkShow_Text
    {
      get { return "&Only show the file contents"; }
    }

    public static string ImportOptionsPage_lbAdditionalObjects_Text
    {
      get { return "Additional objects to import"; }
    }

    public static string ImportOptionsPage_lbSettings_Text
    {
      get { return "Settings"; }
    }

    public static string ImportSpacePage_btAdd_Text
    {
      get { return "&Add..."; }
    }

    public static string ImportSpacePage_btClear_Text
    {
      get { return "C&lear"; }
    }

    public static string ImportSpacePage_btRemove_Text
    {
      get { return "&Remove"; }
    }

    public static string ImportSpacePage_chkOwners_Text
    {
      get { return "&Select from available"; }
    }

    public static string ImportSpacePage_lbDataFiles_Text
    {
      get { return "Tablespace data &files:"; }
    }

    public static string ImportSpacePage_lbOwners_Text
    {
      get { return "Tablespaces &owners (all if empty)"; }
    }

    public static string ImportSpacePage_lbSpaces_Text
    {
      get { return "&Tablespaces for import (all if empty)"; }
    }

    public static string ImportTablePage_gbImportMethod_Text
    {
      get { return "Import method"; }
    }

    public static string ImportTablePage_lbFromUser_Text
    {
      get { return "&From user:"; }
    }

    public static string ImportTablePage_lbTableList_Text
    {
      get { return "Table &list:"; }
    }

    public static string ImportTablePage_lbToUser_Text
    {
      get { return "&To user:"; }
    }

    public static string ImportTablePage_rbAll_Text
    {
      get { return "&All tables"; }
    }

    public static string ImportTablePage_rbManual_Text
    {
      get { return "&Manually entered tables"; }
    }

    public static string ImportTablePage_rbSelect_Text
    {
      get { return "&Existing tables"; }
    }

    public static string ImportTableSelectPage_chkShowAll_Text
    {
      get { return "&Show all tables"; }
    }

    public static string ImportUsersPage_colFromuser1_Caption
    {
      get { return "From user"; }
    }

    public static string ImportUsersPage_colTouser1_Caption
    {
      get { return "To user"; }
    }

    public static string ModePage_rbFull_Text
    {
      get { return "&Full"; }
    }

    public static string ModePage_rbSpace_Text
    {
      get { return "Table&space (SYSDBA only)"; }
    }

    public static string ModePage_rbTable_Text
    {
      get { return "&Table"; }
    }

    public static string ModePage_rbUser_Text
    {
      get { return "&User"; }
    }

    public static string UseFilePage_btIndex_Text
    {
      get { return "Browse..."; }
    }

    public static string UseFilePage_btOut_Text
    {
      get { return "Browse..."; }
    }

    public static string UseFilePage_btParFile_Text
    {
      get { return "Browse..."; }
    }

    public static string UseFilePage_lbIndex_Text
    {
      get { return "&Index file:"; }
    }

    public static string UseFilePage_lbOut_Text
    {
      get { return "&Export dump file:"; }
    }

    public static string UseFilePage_lbParfile_Text
    {
      get { return "&Parameter file:"; }
    }

    public static string ExportQueryForm_lbFilter_Text
    {
      get { return "You can specify a query to filter the data rows from the exported tables. The query must be applicable to all of the tables."; }
    }

    public static string ExportQueryForm_btOK_Text
    {
      get { return "OK"; }
    }

    public static string ExportQueryForm_btCancel_Text
    {
      get { return "Cancel"; }
    }

    public static string ExportQueryForm_this_Text
    {
      get { return "Additional query"; }
    }
  }
}
