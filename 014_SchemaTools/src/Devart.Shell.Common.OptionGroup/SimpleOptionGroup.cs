using Devart.Shell.Studio;

namespace Devart.Shell.Common.OptionGroup
{
  public class SimpleOptionGroup : OptionGroupBase
  {
    public new void AddOption(string name, object defaultValue)
    {
      base.AddOption(name, defaultValue);
    }
  }
}
