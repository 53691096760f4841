using System.Windows.Forms;

namespace Devart.Shell.Wizards
{
  public class ProgressPage : WizardPage
  {
    private readonly Label description = new Label { Name = "lbDescription", Dock = DockStyle.Top, AutoSize = true };

    public ProgressPage(IWizard wizard)
      : base(wizard)
    {
      Controls.Add(description);
    }

    protected override void LoadStateInternal(bool state)
    {
      description.Text = Description;
    }
  }
}
