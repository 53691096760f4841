namespace Devart.SytaTor
{
  public static class TextCompareSR
  {
    public static string WordWrapCmdTooltip
    {
      get { return "Word Wrap"; }
    }

    public static string ShowLineNumbersCmdTooltip
    {
      get { return "Show Line Numbers"; }
    }

    public static string ViewWhiteSpaceTooltip
    {
      get { return "View White Space"; }
    }

    public static string ViewHexTooltip
    {
      get { return "View as Hex"; }
    }

    public static string SortColumnsAndConstraintsTooltip
    {
      get { return "Sort Columns and Constraints Alphabetically"; }
    }

    public static string FormatDdlCmdTooltip
    {
      get { return "Format DDL"; }
    }
  }
}
