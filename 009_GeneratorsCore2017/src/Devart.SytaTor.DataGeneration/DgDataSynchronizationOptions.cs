using System.ComponentModel;
using Devart.Shell;

namespace Devart.SytaTor.DataGeneration
{
  public abstract class DgDataSynchronizationOptions : OptionGroup
  {
    public abstract string OptionsId { get; }

    [DefaultValue(SynchronizeType.Direct)]
    public SynchronizeType SynchronizeType { get; set; }

    [DefaultValue(false)]
    public bool OpenScriptInEditor { get; set; }

    public virtual bool IncludeUseDatabase { get; set; }

    public override bool Equals(object obj)
    {
      DgDataSynchronizationOptions right = obj as DgDataSynchronizationOptions;
      return right != null && right.GetType() == GetType() && string.Equals(OptionsId, right.OptionsId);
    }

    public override int GetHashCode()
    {
      return OptionsId == null ? 0 : OptionsId.GetHashCode();
    }
  }
}
