/*
 * Defines the shared Shell option defaults and keeps two options tied to IsWine, which is computed
 * once per process. While IsWine is true, the defaults and SetValue keep StartupAction away from
 * StartPage and keep form skins off.
 */
using bo;
using Devart.Shell;
using Devart.Shell.Common.Utils;
using Devart.Shell.Studio;

namespace Devart.SytaTor.Studio
{
  internal class SytaTorShellOptionGroup : StudioShellOptionGroup
  {
    private static readonly bool IsWine = WinUtils.IsWine();

    public SytaTorShellOptionGroup()
    {
      AddOption("StartupAction", (object) (IsWine ? StartupMode.None : StartupMode.StartPage));
      // Add init value for "DbSelectorEnabled" option
      AddOption("DbSelectorEnabled", true);      
      
      if (ServiceManager.Features.IsAvailable("ProductTour"))
      {
        AddOption("ShowProductTourOnStart", true);
      }
      ChangeDefaultValue("CheckUpdatesOnStartup", true);
      ChangeDefaultValue("EnableFormSkins", !IsWine);
    }

    public override void SetDefaults()
    {
      base.SetDefaults();
      SetValue("UseEncodingFileDialog", true);
    }

    public override void SetValue(string optionName, object value)
    {
      switch (optionName)
      {
        case "EnableFormSkins":
          // Only true is coerced, to !IsWine; false passes through unchanged. The value must be a
          // bool, or the cast throws.
          if ((bool) value)
            value = !IsWine;
          break;
        case "StartupAction":
          // Equals matches only a boxed StartupMode.StartPage; under IsWine, that value is stored
          // as None instead.
          if (StartupMode.StartPage.Equals(value) && IsWine)
            value = StartupMode.None;
          break;
      }

      base.SetValue(optionName, value);
    }
  }
}
