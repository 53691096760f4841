/*
 * A wizard page whose whole area is one comparison-options editor. The constructor builds the
 * editor, has the subclass supply the option group, then loads that group with the subclass's
 * Comparison object. A save dialog for argument files is built on first use, and the editor's
 * save-arguments event goes to a virtual handler.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Forms;
using Devart.SytaTor;
using Devart.Shell;
using Devart.Shell.Common;
using Devart.Shell.Wizards;

namespace Devart.SytaTor.Compare.Wizards
{
  public abstract partial class DatabaseComparisonOptionsPage : WizardPage
  {
    private SaveFileDialog saveFileDialog;
    private CompareOptionsEditControl optionsEditControl;
    private string optionsId;
    private IOptionGroup comparisonOptions;
    protected abstract object Comparison { get; }
    protected abstract string ArgsFileName { get; }

    protected abstract void InitializeComparisonOptions();

    public DatabaseComparisonOptionsPage(IWizard wizard) : base(wizard)
    {
      Tracer.WriteInfoLine("OptionsPage: Create page.");

      InitializeComponent();
      this.optionsEditControl.EnableDefaultButtons = ServiceManager.Features.IsAvailable("ComparerOptions");
      // Runs inside the base constructor, before any derived constructor body, so overrides may
      // use only state that already exists; leaving ComparisonOptions null skips loading the
      // editor.
      InitializeComparisonOptions();
      if (ComparisonOptions != null)
      {
        this.optionsEditControl.LoadOptionsGroup(ComparisonOptions, this.Comparison);
        this.optionsEditControl.OptionsId = this.OptionsId;
      }
    }

    protected CompareOptionsEditControl OptionsEditControl
    {
      get { return optionsEditControl; }
    }

    protected IOptionGroup ComparisonOptions
    {
      get { return comparisonOptions; }
      set { comparisonOptions = value; }
    }

    protected SaveFileDialog SaveDialog
    {
      get
      {
        // Built once and reused, so ArgsFileName is read only on first access; later changes to it
        // do not reach the dialog.
        if (saveFileDialog == null)
        {
          saveFileDialog = new SaveFileDialog();
          saveFileDialog.AddExtension = true;
          saveFileDialog.FileName = this.ArgsFileName;
          saveFileDialog.CheckFileExists = false;
          saveFileDialog.CheckPathExists = true;
          saveFileDialog.OverwritePrompt = true;
          saveFileDialog.RestoreDirectory = true;
          saveFileDialog.Filter = CompareSR.CmdLineArgumentsFileFilter + "|" + GlossaryRes.AnyFileFilter;
        }
        return saveFileDialog;
      }
    }

    [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
    [SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
    private void InitializeComponent()
    {
      this.optionsEditControl = new CompareOptionsEditControl();
      this.SuspendLayout();
      //
      // optionsEditControl
      //
      this.optionsEditControl.Name = "optionsEditControl";
      this.optionsEditControl.Location = new System.Drawing.Point(0, 0);
      this.optionsEditControl.Size = new System.Drawing.Size(400, 400);
      this.optionsEditControl.ShowDefaultButtons = true;
      this.optionsEditControl.TabIndex = 0;
      this.optionsEditControl.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
      this.optionsEditControl.SaveArgumentsToFile += new EventHandler(this.optionsEditControl_SaveArgumentsToFile);
      //
      // DatabaseComparisonOptionsPage
      //
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = AutoScaleMode.Font;
      this.Controls.Add(this.optionsEditControl);
      this.Size = new System.Drawing.Size(400, 400);
      this.Name = "DatabaseComparisonOptionsPage";
      this.ResumeLayout(false);
    }

    /// <summary>
    /// The base does nothing; subclasses override this to respond when the editor requests saving
    /// arguments.
    /// </summary>
    protected virtual void optionsEditControl_SaveArgumentsToFile(object sender, EventArgs e)
    {
    }

  }
}
