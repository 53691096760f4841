using System.IO;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace Devart.SytaTor.Compare
{
  public class DataComparisonReportForm : XtraForm
  {
    private readonly ComparisonReportOptionGroup options;
    private readonly TextBox filePathEdit = new TextBox { Dock = DockStyle.Top };
    private readonly CheckBox viewReportCheck = new CheckBox { Dock = DockStyle.Top, Text = CompareSR.ViewReportAfterGeneration };
    private readonly Button okButton = new Button { Text = "OK", DialogResult = DialogResult.OK, Dock = DockStyle.Right };
    private readonly Button cancelButton = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Dock = DockStyle.Right };

    public DataComparisonReportForm(ComparisonReportOptionGroup options)
    {
      this.options = options;
      Text = CompareSR.DataComparisonReport;
      FormBorderStyle = FormBorderStyle.FixedDialog;
      StartPosition = FormStartPosition.CenterParent;
      ClientSize = new System.Drawing.Size(420, 90);
      Panel buttons = new Panel { Dock = DockStyle.Bottom, Height = 28 };
      buttons.Controls.Add(okButton);
      buttons.Controls.Add(cancelButton);
      Controls.Add(viewReportCheck);
      Controls.Add(filePathEdit);
      Controls.Add(buttons);
      AcceptButton = okButton;
      CancelButton = cancelButton;
      filePathEdit.Text = Path.ChangeExtension(options.FilePath, ComparisonReportFormatHelper.GetReportFileExtention(options));
      viewReportCheck.Checked = options.ViewReportAfterGeneration;
    }

    protected override void OnFormClosing(FormClosingEventArgs e)
    {
      if (DialogResult == DialogResult.OK)
      {
        options.FilePath = filePathEdit.Text;
        options.ViewReportAfterGeneration = viewReportCheck.Checked;
      }
      base.OnFormClosing(e);
    }
  }
}
