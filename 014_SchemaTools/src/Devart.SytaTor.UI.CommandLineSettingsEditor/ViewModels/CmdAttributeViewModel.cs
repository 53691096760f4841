namespace Devart.SytaTor.UI.CommadLineSettingsEditor.ViewModels
{
  public class CmdAttributeViewModel
  {
    public string AttributeKey { get; set; }

    public string AttributeName { get; set; }

    public bool IsEnabled { get; set; }

    public string CustomAttributeToolTip { get; set; }
  }
}
