namespace Devart.SytaTor.Oracle
{
  public static class OracleDataGeneratorSR
  {
    public static string GeneratorNameDateTime
    {
      get { return "Date"; }
    }

    public static string GeneratorDescriptionDateTime
    {
      get { return "Generates random DATE values (date and time to the second) within the specified range."; }
    }

    public static string GeneratorNameTimestamp
    {
      get { return "Timestamp"; }
    }

    public static string GeneratorDescriptionTimestamp
    {
      get { return "Generates random TIMESTAMP values with fractional seconds within the specified range."; }
    }

    public static string GeneratorNameTimestampTZ
    {
      get { return "Timestamp with time zone"; }
    }

    public static string GeneratorDescriptionTimestampTZ
    {
      get { return "Generates random TIMESTAMP WITH TIME ZONE values within the specified range and time zones."; }
    }

    public static string GeneratorNameTimestampLTZ
    {
      get { return "Timestamp with local time zone"; }
    }

    public static string GeneratorDescriptionTimestampLTZ
    {
      get { return "Generates random TIMESTAMP WITH LOCAL TIME ZONE values within the specified range."; }
    }

    public static string GeneratorNameIntervalDS
    {
      get { return "Interval day to second"; }
    }

    public static string GeneratorDescriptionIntervalDS
    {
      get { return "Generates random INTERVAL DAY TO SECOND values within the specified range."; }
    }

    public static string GeneratorNameIntervalYM
    {
      get { return "Interval year to month"; }
    }

    public static string GeneratorDescriptionIntervalYM
    {
      get { return "Generates random INTERVAL YEAR TO MONTH values within the specified range."; }
    }

    public static string ArrowButtonHint
    {
      get { return "Insert the item"; }
    }

    public static string ProgressTitleDescribeSchemas
    {
      get { return "Describing schemas..."; }
    }

    public static string SelectedObjectsText
    {
      get { return "{0} of {1}"; }
    }

    public static string SelectedObjectsTextSchema
    {
      get { return "one schema"; }
    }

    public static string SelectedObjectsTextSchemas
    {
      get { return "{0} schemas"; }
    }

    public static string SelectedObjectsTextTable
    {
      get { return "one table"; }
    }

    public static string SelectedObjectsTextTables
    {
      get { return "{0} tables"; }
    }

    public static string SqlQueryWelcomeMessage
    {
      get { return "Enter a SELECT statement that returns the values to use."; }
    }

    public static string ValidationFractionProperty
    {
      get { return "fraction"; }
    }

    public static string ValidationMaxCannotBeLessThan
    {
      get { return "The maximum {0} cannot be less than {1}."; }
    }

    public static string ValidationMaxCannotBeMoreThan
    {
      get { return "The maximum {0} cannot be more than {1}."; }
    }

    public static string ValidationMinCannotBeLessThan
    {
      get { return "The minimum {0} cannot be less than {1}."; }
    }

    public static string ValidationMinCannotBeMoreThan
    {
      get { return "The minimum {0} cannot be more than {1}."; }
    }
  }
}
