namespace Devart.Shell.Wizards
{
  public interface IWizard
  {
    WizardPage CurrentPage { get; }

    void UpdateButtons();
  }
}
