using Devart.Shell;

namespace Devart.SytaTor.DataGeneration.MySql.Views
{
  internal class PropertiesWizard : DataGeneration.Views.PropertiesWizard
  {
    public PropertiesWizard(IIocContainer container)
      : base(container, Devart.SytaTor.Constants.MySqlProviderId)
    {
    }
  }
}
