namespace Devart.Shell.LanguageService
{
  public enum TextAction
  {
    None,
    Completion
  }
}
