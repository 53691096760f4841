using Devart.Shell.Wizards;

namespace Devart.Shell
{
  public interface IWizard
  {
    WizardPage CurrentPage { get; }

    string Name { get; }

    void UpdateButtons();

    void SetButtonsState(WizardButtons buttons, bool enabled);

    void SetProperty(string propertyName, object value);

    bool Execute();
  }
}
