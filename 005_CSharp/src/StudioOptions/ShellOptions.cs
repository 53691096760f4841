/*
 * Registers the Shell option group's entries: a global-variable list option, a license-info
 * toggle, and a license auto-apply option only when that feature is available. It also switches
 * the preview and test-plan defaults on.
 */
using Devart.Shell;
using Devart.Shell.Studio;
using System.Runtime.CompilerServices;
namespace StudioOptions
{
  [OptionGroup(Name = "Shell")]
  internal class ShellOptions : StudioShellOptionGroup
  {
    [MethodImpl(MethodImplOptions.NoInlining)]
    public ShellOptions()
    {
      this.AddOption("GlobalVariableListName", (object) GlobalVariableListName.Generator);
      this.AddOption("DisplayLicenseInfo", (object) true);
      // The auto-apply option exists only when the feature check passes at construction.
      if (ServiceManager.Features.IsAvailable("ApplyLicenseFeature"))
        this.AddOption("CanAutomaticallyApplyLicenses", (object) true);
      this.ChangeDefaultValue("RunInPreviewMode", (object) true);
      this.ChangeDefaultValue("RunTestPlan", (object) true);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void SetDefaults()
    {
      // The base reset runs first, then RunInPreviewMode is forced back to true.
      base.SetDefaults();
      this.SetValue("RunInPreviewMode", (object) true);
    }
  }
}
