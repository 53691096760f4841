namespace Devart.SytaTor
{
  public static partial class DbHelpKeywords
  {
    public static string CustomWildCardsValueEditor
    {
      get { return "CustomWildCardsValueEditor"; }
    }

    public static string OptionsScriptsFolderStructure
    {
      get { return "OptionsScriptsFolderStructure"; }
    }

    public static string OptionsDataCompareFontAndColors
    {
      get { return "OptionsDataCompareFontAndColors"; }
    }

    public static string ScriptsFolderStructureOptionsForm
    {
      get { return "ScriptsFolderStructureOptionsForm"; }
    }
  }
}
