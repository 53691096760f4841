using Devart.Shell;

namespace Devart.SytaTor.DataGeneration.MySql.Views
{
  internal class DataPopulationWizard : DataGeneration.Views.DataPopulationWizard
  {
    public DataPopulationWizard(IIocContainer container)
      : base(container)
    {
    }
  }
}
