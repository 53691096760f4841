using System.Collections.Generic;
using System.Windows.Forms;
using Devart.Shell;
using Devart.Shell.Studio;

namespace Devart.SytaTor.Compare
{
  public static class OptionsUtils
  {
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
