using Devart.Shell;

namespace Devart.SytaTor.Compare
{
  public class ResolvingType
  {
    public ResolvingType(string name, string warning, ErrorCategory warningCategory, bool allowCustomValue, string customValue, string toolTip)
    {
      Name = name;
      Warning = warning;
      WarningCategory = warningCategory;
      AllowCustomValue = allowCustomValue;
      CustomValue = customValue;
      ToolTip = toolTip;
    }

    public string Name { get; private set; }

    public string Warning { get; private set; }

    public ErrorCategory WarningCategory { get; private set; }

    public bool AllowCustomValue { get; private set; }

    public string CustomValue { get; set; }

    public string ToolTip { get; private set; }

    public override string ToString()
    {
      return Name;
    }
  }
}
