using Devart.Shell;
using Devart.Shell.Studio;

namespace Devart.SytaTor.Compare
{
  [OptionGroupController(typeof(DataSynchronizationOptionGroupController))]
  public class DataSynchronizationOptionGroup : OptionGroupBase
  {
    public DataSynchronizationOptionGroup()
    {
      AddOption("UseSchemaNamePrefix", true);
    }

    public bool UseSchemaNamePrefix
    {
      get { return GetValue<bool>("UseSchemaNamePrefix"); }
      set { SetValue("UseSchemaNamePrefix", value); }
    }
  }
}
