namespace Devart.Shell.LanguageService
{
  public interface ILanguageService
  {
    ICodeSource CreateSource();
  }
}
