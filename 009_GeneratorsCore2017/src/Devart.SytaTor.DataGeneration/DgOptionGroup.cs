using System.ComponentModel;
using Devart.Shell;

namespace Devart.SytaTor.DataGeneration
{
  public abstract class DgOptionGroup : OptionGroup
  {
    protected DgOptionGroup()
    {
      SetDefaults();
    }

    [DefaultValue("")]
    public string BackupPathName { get; set; }
  }
}
