/*
 * Configures the Oracle properties wizard, which passes the Oracle provider id to the base wizard
 * and registers ConnectionPage as its Connection step, with captions from DataGeneratorSR.
 */
using Devart.SytaTor;
using Devart.SytaTor.DataGeneration.Views;
using Devart.Shell;

namespace Devart.SytaTor.DataGeneration.Oracle.Views
{
  internal class OraclePropertiesWizard : PropertiesWizard
  {
    public OraclePropertiesWizard(IIocContainer container)
      : base(container, Devart.SytaTor.Constants.OracleProviderId)
    {
    }

    protected override void RegisterConnectionPage()
    {
      this.RegisterPage(typeof (WizardPage<ConnectionPage, PropertiesWizardPresenter>), "Connection", DataGeneratorSR.DocWizardConnectionPageCaption, DataGeneratorSR.DocWizardConnectionPageDescription, string.Empty);
    }
  }
}
