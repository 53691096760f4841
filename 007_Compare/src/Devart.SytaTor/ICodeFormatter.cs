namespace Devart.SytaTor
{
  public interface ICodeFormatter
  {
    string FormatText(string text, object profile, CodeFormatterSettings settings);
  }
}
