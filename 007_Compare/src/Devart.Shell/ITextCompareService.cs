using Devart.Shell.LanguageService;

namespace Devart.Shell
{
  [System.Runtime.InteropServices.Guid("47DDB611-27AB-4504-AC67-329559145AA8")]
  public interface ITextCompareService : IService
  {
    ITextCompareControl CreateControl(ILanguageService languageService);
  }
}
