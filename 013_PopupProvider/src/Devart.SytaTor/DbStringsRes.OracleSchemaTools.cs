namespace Devart.SytaTor
{
  public static partial class DbStringsRes
  {
    public static string DataOptionDescription_InsertCommit
    {
      get { return "Inserts a COMMIT statement after the given number of INSERT statements."; }
    }

    public static string DataOption_InsertCommitN
    {
      get { return "Insert COMMIT after every N rows"; }
    }

    public static string DdlOptionsCategoryDescription_Data
    {
      get { return "Options of the data category."; }
    }

    public static string DdlOptionsCategoryDescription_General
    {
      get { return "Options of the general category."; }
    }

    public static string DdlOptionsCategoryDescription_Partitions
    {
      get { return "Options of the partitions category."; }
    }

    public static string DdlOptionsCategoryDescription_Tables
    {
      get { return "Options of the tables category."; }
    }

    public static string DdlOptionsCategory_Data
    {
      get { return "Data"; }
    }

    public static string DdlOptionsCategory_General
    {
      get { return "General"; }
    }

    public static string DdlOptionsCategory_Partitions
    {
      get { return "Partitions"; }
    }

    public static string DdlOptionsCategory_Tables
    {
      get { return "Tables"; }
    }

    public static string FinishPage_Description
    {
      get { return "Press Finish to run the script; the wizard closes when it has run."; }
    }

    public static string ExpImpText
    {
      get { return "Export/Import"; }
    }

    public static string SchemaExportMenuText
    {
      get { return "Schema Export..."; }
    }

    public static string SchemaExportMenuTooltip
    {
      get { return "Exports the schema objects and data to a SQL script"; }
    }

    public static string SchemaImportMenuText
    {
      get { return "Schema Import..."; }
    }

    public static string SchemaImportMenuTooltip
    {
      get { return "Runs a SQL script of a schema export against a schema"; }
    }
  }
}
