namespace Devart.SytaTor {

  public class OptionPages {

    /// <summary>
    /// Azure active directory authentication option page constant.
    /// </summary>
    public const string AzureInteractiveAuthenticationOptionPage = "AzureInteractiveAuthenticationOptionPage";
  }
  
}
