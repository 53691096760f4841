namespace Devart.Shell
{
  public static class TextEditorExtensions
  {
    public static void SetProperty(this ITextEditor editor, string propertyName, object value)
    {
      ((IPropertyProvider)editor).SetProperty(propertyName, value);
    }
  }
}
