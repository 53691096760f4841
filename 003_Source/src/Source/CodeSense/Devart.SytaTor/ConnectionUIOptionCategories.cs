using Devart.Shell;
using Devart.SytaTor.SqlServer;

#pragma warning disable 0419

namespace Devart.SytaTor {
  public class OptionCategories {

    /// <summary>
    /// Azure Active Directory option category constant.
    /// </summary>
    public const string AzureActiveDirectory = "AzureActiveDirectory";
  }
  
}
