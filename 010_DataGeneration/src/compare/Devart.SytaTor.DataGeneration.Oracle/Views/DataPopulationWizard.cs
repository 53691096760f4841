/*
 * Configures the Oracle data population wizard, which behaves like the base wizard except for its
 * Options step. That step uses the Oracle options page, and its description comes from the
 * IDgUiHelper resolved from the presenter's container.
 */
using Devart.SytaTor.DataGeneration.Views;
using Devart.Shell;
using Devart.SytaTor.DataGeneration.Interfaces;
using Devart.SytaTor;

namespace Devart.SytaTor.DataGeneration.Oracle.Views
{
  internal class OracleDataPopulationWizard : DataPopulationWizard
  {
    public OracleDataPopulationWizard(DataPopulationWizardPresenter presenter)
      : base(presenter)
    {
    }

    protected override void RegisterOptionsPage()
    {
      IDgUiHelper uiHelper = this.presenter.Container.Resolve<IDgUiHelper>();
      this.RegisterPage(typeof (WizardPage<OracleDataPopulationOptionsPage, DataPopulationWizardPresenter>), "Options", Devart.SytaTor.DataGeneratorSR.WizardPageOptionsCaption, uiHelper.OptionsPageDescription, string.Empty);
    }
  }
}
