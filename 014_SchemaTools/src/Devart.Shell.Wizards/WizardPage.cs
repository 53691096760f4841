using System.Windows.Forms;

namespace Devart.Shell.Wizards
{
  public class WizardPage : UserControl
  {
    public WizardPage(IWizard wizard)
    {
      Wizard = wizard;
    }

    public IWizard Wizard { get; private set; }

    public string Id { get; set; }

    public string Description { get; set; }

    public string HelpKeyword { get; set; }

    protected virtual bool CanContinue
    {
      get { return true; }
    }

    internal bool CanContinueInternal
    {
      get { return CanContinue; }
    }

    internal void LoadState(bool forward)
    {
      LoadStateInternal(forward);
    }

    protected virtual void LoadStateInternal(bool state)
    {
    }

    protected void UpdateButtons()
    {
      Wizard.UpdateButtons();
    }
  }
}
