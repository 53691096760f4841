using Devart.Shell;

namespace Devart.SytaTor.Compare.Wizards
{
  public partial class DatabaseSynchronizationOptionsPage<TComparisonObject>
  {
    private string optionsId = "DatabaseSynchronization";

    public string OptionsId
    {
      get { return optionsId; }
      set { optionsId = value; }
    }

    private static string GetDescription(IOptionGroup group, string name)
    {
      return group != null && group.IsOptionSupported(name) ? OptionGroupInfo.FromType(group.GetType()).Controller.GetDescription(null, group, name) : null;
    }
  }
}
