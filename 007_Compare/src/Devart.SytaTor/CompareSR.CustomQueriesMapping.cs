namespace Devart.SytaTor
{
  public static partial class CompareSR
  {
    public static string Form_btOK_Text
    {
      get { return "OK"; }
    }

    public static string Form_btCancel_Text
    {
      get { return "Cancel"; }
    }

    public static string Form_btCancel_CloseText
    {
      get { return "Close"; }
    }

    public static string CustomQuery_UniqueColumnsWarning
    {
      get { return "The query returns columns with the same name; give each column a unique alias."; }
    }

    public static string CustomQuery_QuerySourceInvalid
    {
      get { return "The source query is not valid: {0}"; }
    }

    public static string CustomQuery_QueryTargetInvalid
    {
      get { return "The target query is not valid: {0}"; }
    }

    public static string CustomQuery_Validated
    {
      get { return "The query is valid."; }
    }

    public static string CustomQuery_BothValidated
    {
      get { return "Both queries are valid."; }
    }

    public static string CustomQuery_EmptyQuery
    {
      get { return "Enter the query name and text."; }
    }

    public static string CustomQuery_NameExists
    {
      get { return "An object named {0} is already mapped."; }
    }

    public static string CustomObjectMappingForm_SourceObject
    {
      get { return "Source object"; }
    }

    public static string CustomObjectMappingForm_SourceObjects
    {
      get { return "Source objects"; }
    }

    public static string CustomObjectMappingForm_TargetObject
    {
      get { return "Target object"; }
    }

    public static string CustomObjectMappingForm_TargetObjects
    {
      get { return "Target objects"; }
    }
  }
}
