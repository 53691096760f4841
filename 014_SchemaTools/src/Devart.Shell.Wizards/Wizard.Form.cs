using System;
using System.Windows.Forms;

namespace Devart.Shell.Wizards
{
  public partial class Wizard
  {
    private WizardForm wizardForm;

    public event EventHandler<WizardProgressEventArgs> Progress;

    public bool NavigationPanelEnabled { get; set; }

    protected virtual bool AllowNavigation
    {
      get { return IsNavigationSupported; }
    }

    protected virtual WizardForm CreateWizardForm()
    {
      return null;
    }

    protected virtual void OnProgress(WizardProgressEventArgs e)
    {
      if (Progress != null)
        Progress(this, e);
    }

    protected override bool ProcessDialogKey(Keys keyData)
    {
      if (wizardForm == null)
      {
        wizardForm = CreateWizardForm();
        if (wizardForm != null)
          wizardForm.wizard = this;
      }
      if (wizardForm != null && wizardForm.ProcessWizardKey(keyData))
        return true;
      return base.ProcessDialogKey(keyData);
    }
  }

  public class WizardForm : Form
  {
    protected internal Wizard wizard;

    internal bool ProcessWizardKey(Keys keyData)
    {
      return ProcessDialogKey(keyData);
    }
  }

  public class WizardProgressEventArgs : EventArgs
  {
    public WizardProgressEventArgs(int progress, string text)
    {
      Progress = progress;
      Text = text;
    }

    public int Progress { get; private set; }

    public string Text { get; private set; }
  }
}
