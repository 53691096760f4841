namespace Devart.Shell.Images
{
  public static class ShellImages
  {
    public const string Warning = "<Canvas xmlns=\"http://schemas.microsoft.com/winfx/2006/xaml/presentation\" Width=\"1\" Height=\"1\" />";
  }
}
