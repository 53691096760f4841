namespace Devart.SytaTor
{
  public static class DataGeneratorSR
  {
    public static string DocWizardConnectionPageCaption
    {
      get { return "Connection"; }
    }

    public static string DocWizardConnectionPageDescription
    {
      get { return "Select a connection and the schemas to generate data for."; }
    }

    public static string GeneratorNameInt
    {
      get { return "Integer"; }
    }

    public static string GeneratorDescriptionInt
    {
      get { return "Generates random integer values within the specified range."; }
    }

    public static string GeneratorNameDateTime
    {
      get { return "Date and Time"; }
    }

    public static string GeneratorDescriptionDateTime
    {
      get { return "Generates random date and time values within the specified range."; }
    }

    public static string UniqueValuesCollision
    {
      get { return "Cannot generate more unique values with the current generator settings."; }
    }

    public static string ValidationMinCannotBeLessThanMinAllowed
    {
      get { return "The minimum value cannot be less than {0}."; }
    }

    public static string ValidationMaxCannotBeMoreThanMaxAllowed
    {
      get { return "The maximum value cannot be more than {0}."; }
    }

    public static string ValidationMinLessOrEqualToMax
    {
      get { return "The minimum value must be less than or equal to the maximum value."; }
    }

    public static string ValidationMinXCannotBeLessThan
    {
      get { return "The minimum X value cannot be less than {0}."; }
    }

    public static string ValidationMaxXCannotBeMoreThan
    {
      get { return "The maximum X value cannot be more than {0}."; }
    }

    public static string ValidationMinYCannotBeLessThan
    {
      get { return "The minimum Y value cannot be less than {0}."; }
    }

    public static string ValidationMaxYCannotBeMoreThan
    {
      get { return "The maximum Y value cannot be more than {0}."; }
    }

    public static string ValidationMinXMustBeLessOrEqualToTheMaxX
    {
      get { return "The minimum X value must be less than or equal to the maximum X value."; }
    }

    public static string ValidationMinYMustBeLessOrEqualToTheMaxY
    {
      get { return "The minimum Y value must be less than or equal to the maximum Y value."; }
    }

    public static string GeneratorNameBigint
    {
      get { return "Big Integer"; }
    }

    public static string GeneratorDescriptionBigint
    {
      get { return "Generates random big integer values within the specified range."; }
    }

    public static string GeneratorNameSmallInt
    {
      get { return "Small Integer"; }
    }

    public static string GeneratorDescriptionSmallInt
    {
      get { return "Generates random small integer values within the specified range."; }
    }

    public static string GeneratorNameTinyint
    {
      get { return "Tiny Integer"; }
    }

    public static string GeneratorDescriptionTinyint
    {
      get { return "Generates random tiny integer values within the specified range."; }
    }

    public static string GeneratorNameDouble
    {
      get { return "Double"; }
    }

    public static string GeneratorDescriptionDouble
    {
      get { return "Generates random double-precision floating-point values within the specified range."; }
    }

    public static string GeneratorNameFloat
    {
      get { return "Float"; }
    }

    public static string GeneratorDescriptionFloat
    {
      get { return "Generates random floating-point values within the specified range."; }
    }

    public static string GeneratorNameChar
    {
      get { return "String"; }
    }

    public static string GeneratorDescriptionChar
    {
      get { return "Generates random strings of letters and digits with lengths in the specified range."; }
    }

    public static string GeneratorNameStringUniqueidentifier
    {
      get { return "Unique Identifier (String)"; }
    }

    public static string GeneratorDescriptionUniqueidentifier
    {
      get { return "Generates random GUID values as strings."; }
    }

    public static string ValidationMinLengthCannotBeLessThan
    {
      get { return "The minimum length cannot be less than {0}."; }
    }

    public static string ValidationMaxLengthCannotBeMoreThan
    {
      get { return "The maximum length cannot be more than {0}."; }
    }

    public static string ValidationMinLengthLessOrEqualToMaxLength
    {
      get { return "The minimum length must be less than or equal to the maximum length."; }
    }

    public static string TableToPopulate
    {
      get { return "{0} table to populate"; }
    }

    public static string TablesToPopulate
    {
      get { return "{0} tables to populate"; }
    }

    public static string DataGenerationOptionDesc_DropCheckConstraints
    {
      get { return "Drops the check constraints of the tables before population and recreates them afterwards."; }
    }

    public static string DataGenerationOptionDesc_DisableForeignKeys
    {
      get { return "Disables the foreign keys of the tables before population and enables them afterwards."; }
    }

    public static string DataGenerationOptionDesc_DropKeys
    {
      get { return "Drops the primary keys, indexes, and unique keys of the tables before population and recreates them afterwards."; }
    }

    public static string DataGenerationOptionDesc_DisableDmlTriggers
    {
      get { return "Disables the DML triggers of the tables before population and enables them afterwards."; }
    }

    public static string DataGenerationOptionDesc_ExcludeComments
    {
      get { return "Leaves comments out of the data population script."; }
    }

    public static string ProgressTitleDescribeDatabase
    {
      get { return "Describing database..."; }
    }

    public static string ArrowButtonHint
    {
      get { return "Change the connection and the database"; }
    }

    public static string GeneratorCategoryBasic
    {
      get { return "Basic"; }
    }

    public static string GeneratorCategoryUserDefined
    {
      get { return "User-defined"; }
    }

    public static string DocumentDataGeneratorFileFilter
    {
      get { return "Data Generation Documents (*.dgen)|*.dgen"; }
    }

    public static string OutputMessageDeleteFromTable
    {
      get { return "Deleting data from table {0}"; }
    }

    public static string DeleteDataCommentStatement
    {
      get { return "Delete data from the table {0}"; }
    }

    public static string ValidationTableDoesNotExist
    {
      get { return "The table {0} does not exist in the database {1}."; }
    }

    public static string ValidationColumnDoesNotExist
    {
      get { return "The column {0} does not exist in the table {1}."; }
    }

    public static string ValidationQueryIsEmpty
    {
      get { return "The query is empty."; }
    }

    public static string ValidationScriptIsEmpty
    {
      get { return "The Python script is empty."; }
    }

    public static string GeneratorNameBinary
    {
      get { return "Binary"; }
    }

    public static string GeneratorDescriptionBinary
    {
      get { return "Generates random binary values of the specified length."; }
    }

    public static string ValidationFileNotFound
    {
      get { return "The file '{0}' does not exist."; }
    }

    public static string ValidationFileIsEmpty
    {
      get { return "The file '{0}' contains no lines."; }
    }

    public static string ValidationFolderNotFound
    {
      get { return "The folder '{0}' does not exist."; }
    }

    public static string ValidationFolderIsEmpty
    {
      get { return "The folder '{0}' contains no files matching the mask."; }
    }

    public static string WizardPageOptionsCaption
    {
      get { return "Options"; }
    }

    public static string WizardPageOptionsDescription
    {
      get { return "Set up the options of the data population."; }
    }

    public static string DgDatabaseNameMultipleSchemas
    {
      get { return "Multiple schemas"; }
    }

    public static string ValidationThePrecisionCannonBeMoreThan
    {
      get { return "The precision cannot be more than {0}."; }
    }
  }
}
