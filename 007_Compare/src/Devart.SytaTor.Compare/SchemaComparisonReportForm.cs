using System;
using System.IO;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace Devart.SytaTor.Compare
{
  public class SchemaComparisonReportForm : XtraForm
  {
    private readonly ComparisonReportOptionGroup options;
    private readonly TextBox filePath = new TextBox { Left = 12, Top = 12, Width = 330 };
    private readonly ComboBox reportType = new ComboBox { Left = 12, Top = 40, Width = 160, DropDownStyle = ComboBoxStyle.DropDownList };
    private readonly CheckBox viewAfterGeneration = new CheckBox { Left = 12, Top = 68, Width = 330, Text = "View the report after generation" };

    public SchemaComparisonReportForm(ComparisonReportOptionGroup options)
    {
      this.options = options;
      Text = "Comparison Report";
      FormBorderStyle = FormBorderStyle.FixedDialog;
      StartPosition = FormStartPosition.CenterParent;
      MinimizeBox = MaximizeBox = false;
      ClientSize = new System.Drawing.Size(354, 130);
      foreach (ReportType type in Enum.GetValues(typeof(ReportType)))
      {
        if (type != ReportType.None && (options.EnabledReports & type) == type)
          reportType.Items.Add(type);
      }
      reportType.SelectedItem = options.ReportType;
      filePath.Text = Path.ChangeExtension(options.FilePath ?? string.Empty, ComparisonReportFormatHelper.GetReportFileExtention(options));
      viewAfterGeneration.Checked = options.ViewReportAfterGeneration;
      Button ok = new Button { Text = "OK", Left = 186, Top = 98, DialogResult = DialogResult.OK };
      Button cancel = new Button { Text = "Cancel", Left = 267, Top = 98, DialogResult = DialogResult.Cancel };
      Controls.AddRange(new Control[] { filePath, reportType, viewAfterGeneration, ok, cancel });
      AcceptButton = ok;
      CancelButton = cancel;
    }

    protected override void OnFormClosing(FormClosingEventArgs e)
    {
      base.OnFormClosing(e);
      if (DialogResult != DialogResult.OK)
        return;
      options.ReportType = reportType.SelectedItem != null ? (ReportType)reportType.SelectedItem : options.ReportType;
      options.FilePath = Path.ChangeExtension(filePath.Text, ComparisonReportFormatHelper.GetReportFileExtention(options));
      options.ViewReportAfterGeneration = viewAfterGeneration.Checked;
    }
  }
}
