using System.Windows.Forms;
using Devart.Shell;
using Devart.Shell.Wizards;

namespace Devart.SytaTor.SchemaTools
{
  public class SchemaExportFinishPage : FinishPage
  {
    private readonly Label outputFile = new Label { Name = "lbOutputFile", Dock = DockStyle.Top, AutoSize = true };

    public SchemaExportFinishPage(IWizard wizard)
      : base(wizard)
    {
      Controls.Add(outputFile);
    }

    protected override void LoadStateInternal(bool state)
    {
      base.LoadStateInternal(state);
      outputFile.Text = ((SchemaExportWizard)Wizard).OutputFile;
    }
  }
}
