/*
 * The final wizard page shared by the export and import wizards: it shows the completion message
 * and a check box about the log. The text and the log permission are read from whichever wizard
 * owns the page. The mode is chosen once in the constructor from the wizard's Name, and every cast
 * to a concrete wizard type depends on that choice.
 */
#region Using directives

using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

using Devart.SytaTor.DbObjects;
using DevExpress.XtraEditors;
using Devart.Shell;
using Devart.Shell.Wizards;

#endregion

namespace Devart.SytaTor.Wizards.Export
{
  internal class FinishPage : WizardPage
  {
    #region Constructors
    public FinishPage(IWizard wizard) : base(wizard)
    {
      InitializeComponent();
      if (wizard.Name == "UtilityExportWizard")
        IsExporting = true;
      else
        IsExporting = false;
    }
    #endregion

    #region Methods
    protected override void Dispose(bool disposing)
    {
      if (disposing && components != null)
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }
    #endregion

    #region Service functions
    /// <summary>
    /// Opens a file in Notepad, creating content when needed. A missing file counts as empty, an
    /// empty path becomes a new temp file, and an empty file is filled with the output of fillFile
    /// before Notepad starts.
    /// </summary>
    public static void OpenFileInNotepad(string filePath, tnBqtJhQlH8TxCNFrp.TextProvider fillFile)
    {
      string fileContent = string.Empty;
      if (filePath.Length > 0)
      {
        try
        {
          StreamReader stream = new StreamReader(filePath);
          fileContent = stream.ReadToEnd();
          stream.Close();
        }
        catch (FileNotFoundException)
        {
          fileContent = string.Empty;
        }
      }

      if (filePath.Length == 0)
        filePath = System.IO.Path.GetTempFileName();

      if (fileContent.Length == 0)
      {
        StreamWriter stream = new StreamWriter(filePath);
        stream.Write(fillFile());
        stream.Close();
      }

      Process.Start("notepad", filePath);
    }
    #endregion

    #region Overrides
    protected override void LoadStateInternal(bool reload)
    {
      base.LoadStateInternal(reload);
      string message;
      bool allowLog;

      if (IsExporting)
      {
        lbMessage.Text = Oracle.OracleSR.CheckViewLogExport;
        message = ((Devart.SytaTor.SchemaTools.Oracle.UtilityExportWizard)this.Wizard).LabelText;
        chkLog.Text = Oracle.OracleSR.ExpLogText;
        allowLog = ((Devart.SytaTor.SchemaTools.Oracle.UtilityExportWizard)this.Wizard).Export_ok;
      }
      else
      {
        lbMessage.Text = Oracle.OracleSR.CheckViewLogImport;
        message = ((Export.ImportWizard)this.Wizard).ExecutionMessage;
        chkLog.Text = Oracle.OracleSR.ImpLogText;
        allowLog = ((Export.ImportWizard)this.Wizard).AllowLog;
      }

      // When the log is not allowed, the check box is cleared and disabled along with its message.
      if (!allowLog)
      {
        chkLog.Checked = false;
        chkLog.Enabled = false;
        lbMessage.Enabled = false;
      }

      using (Graphics g = Graphics.FromHwnd(this.Handle))
      {
        SizeF sizeOfMessage = g.MeasureString(message, this.Font);
        this.lbComplete.Text = message;
        // Height is the line count times the line height, with lines estimated as message width
        // divided by label width, plus one. For example, a 1000-pixel message in the 460-pixel
        // label gives 1000/460 + 1 = 3 lines.
        this.lbComplete.Height = ((int)sizeOfMessage.Width / lbComplete.Width + 1) * (int)sizeOfMessage.Height;
      }
      // The log message sits below the completion label with a gap equal to that label's top
      // offset, and the check box sits 8 pixels below the message.
      lbMessage.Top = lbComplete.Bottom + lbComplete.Top;
      chkLog.Top = lbMessage.Bottom + 8;
    }
    #endregion

    #region Init UI
    private void InitializeComponent()
    {
      this.lbComplete = new System.Windows.Forms.Label();
      this.chkLog = new CheckEdit();
      this.lbMessage = new System.Windows.Forms.Label();
      this.SuspendLayout();
      this.lbComplete.FlatStyle = System.Windows.Forms.FlatStyle.System;
      this.lbComplete.Location = new Point(32, 32);
      this.lbComplete.Name = "lbComplete";
      this.lbComplete.Size = new Size(460, 48);
      this.lbComplete.TabIndex = 0;
      this.chkLog.Location = new Point(56, 160);
      this.chkLog.Name = "chkLog";
      this.chkLog.Size = new Size(296, 24);
      this.chkLog.TabIndex = 1;
      this.chkLog.CheckedChanged += new EventHandler(chkLogCheckedChanged);
      this.lbMessage.FlatStyle = System.Windows.Forms.FlatStyle.System;
      this.lbMessage.Location = new Point(32, 112);
      this.lbMessage.Name = "lbViewLog";
      this.lbMessage.Size = new Size(460, 32);
      this.lbMessage.TabIndex = 2;

      this.Controls.AddRange(new Control[] { this.lbMessage, this.chkLog, this.lbComplete });
      this.Location = new Point(0, 72);
      this.Name = "FinishPage";
      this.Size = new Size(500, 270);
      this.ResumeLayout(false);
    }
    #endregion

    #region Events handlers
    private void chkLogCheckedChanged(object sender, EventArgs e)
    {
      // Changes reach the wizard only when IsLoading is false: export sets IsDeleteLog and import
      // sets LogFile.
      if (!IsLoading)
      {
        if (IsExporting)
          ((Devart.SytaTor.SchemaTools.Oracle.UtilityExportWizard)Wizard).IsDeleteLog = chkLog.Checked;
        else
          ((Devart.SytaTor.Wizards.Export.ImportWizard)Wizard).LogFile = chkLog.Checked;
      }
    }
    #endregion

    #region Fields and Constants
    private CheckEdit chkLog;
    private System.Windows.Forms.Label lbComplete;
    private System.Windows.Forms.Label lbMessage;
    private Container components = null;
    private bool IsExporting = true;
    #endregion
  }
}
