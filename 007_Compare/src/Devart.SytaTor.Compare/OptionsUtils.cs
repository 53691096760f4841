using System.Linq;
using System.Collections.Generic;
using System.Windows.Forms;
using Devart.Shell;
using Devart.Shell.Studio;

namespace Devart.SytaTor.Compare
{
  public static class OptionsUtils
  {
    public static bool OptionsEqual(IOptionGroup options1, IOptionGroup options2)
    {
      ComparisonOptionsContainer container1 = options1 as ComparisonOptionsContainer;
      ComparisonOptionsContainer container2 = options2 as ComparisonOptionsContainer;
      if (container1 != null && container2 != null)
        return OptionsEqual(container1.ComparisonOptions, container2.ComparisonOptions) && OptionsEqual(container1.SynchronizationOptions, container2.SynchronizationOptions);
      OptionGroupBase group = options1 as OptionGroupBase;
      if (group == null || options2 == null)
        return options1 == options2;
      return group.OptionNames.All(name => options2.IsOptionSupported(name) && Equals(options1.GetValue(name), options2.GetValue(name)));
    }

    public static void SaveMyDefaults(Dictionary<string, IOptionGroup> options)
    {
      foreach (KeyValuePair<string, IOptionGroup> pair in options)
      {
        pair.Value.CopyTo(ServiceManager.Options.StartEditGroup(pair.Key));
        ServiceManager.Options.FinishEditGroup(pair.Key, true);
      }
    }

    public static void RestoreMyDefaults(Dictionary<string, IOptionGroup> options, Control owner)
    {
      foreach (KeyValuePair<string, IOptionGroup> pair in options)
        ServiceManager.Options.GetOptionGroup(pair.Key).CopyTo(pair.Value);
    }

    public static void RestoreFactoryDefaults(Dictionary<string, IOptionGroup> options, Control owner)
    {
      foreach (IOptionGroup group in options.Values)
      {
        OptionGroupBase optionGroup = group as OptionGroupBase;
        if (optionGroup != null)
          optionGroup.SetDefaults();
      }
    }
  }
}
