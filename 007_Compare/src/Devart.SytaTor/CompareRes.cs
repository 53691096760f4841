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
  }
}
