using Devart.Shell;

namespace Devart.SytaTor
{
  public class CodeFormatterSettings
  {
    public CodeFormatterSettings(IIocContainer container)
    {
    }

    public bool AnsiQuotes { get; set; }
  }
}
