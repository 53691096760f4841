/*
 * Sets the Shell group's ActiveShortcutScheme to "MSSMS" both as its default and, after the base
 * SetDefaults, as its current value.
 */
#region Usings

using Devart.Shell;

#endregion

namespace Devart.SytaTor.Studio
{
  [OptionGroup(Name = "Shell")]
  internal class SqlServerShellOptionGroup : SytaTorShellOptionGroup
  {
    public SqlServerShellOptionGroup()
    {
      ChangeDefaultValue("ActiveShortcutScheme", "MSSMS");
    }

    public override void SetDefaults()
    {
      base.SetDefaults();

      SetValue("ActiveShortcutScheme", "MSSMS");
    }
  }
}
