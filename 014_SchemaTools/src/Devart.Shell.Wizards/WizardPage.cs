using System.Windows.Forms;

namespace Devart.Shell.Wizards
{
  public partial class WizardPage : UserControl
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
      set { }
    }

    internal bool CanContinueInternal
    {
      get { return CanContinue; }
    }

    internal bool ReloadRequired { get; set; }

    protected bool IsLoading { get; private set; }

    internal void LoadState(bool forward)
    {
      IsLoading = true;
      try
      {
        LoadStateInternal(forward);
      }
      finally
      {
        IsLoading = false;
      }
    }

    public virtual void SaveState()
    {
    }

    protected virtual void LoadStateInternal(bool state)
    {
    }

    protected virtual void UpdateButtons()
    {
      Wizard.UpdateButtons();
    }
  }
}
