using Devart.Shell.Wizards;

namespace Devart.SytaTor.Wizards
{
  public class SytaTorWizardForm : WizardForm
  {
  }
}
