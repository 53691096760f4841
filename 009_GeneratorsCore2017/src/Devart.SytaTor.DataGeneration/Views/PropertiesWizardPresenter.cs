using Devart.Shell;

namespace Devart.SytaTor.DataGeneration.Views
{
  public class PropertiesWizardPresenter
  {
    public PropertiesWizardPresenter(IIocContainer container)
    {
      Devart.Guard.ArgumentNotNull(container, "container");
      Container = container;
    }

    public IIocContainer Container { get; private set; }

    public PropertiesWizard Wizard { get; set; }
  }
}
