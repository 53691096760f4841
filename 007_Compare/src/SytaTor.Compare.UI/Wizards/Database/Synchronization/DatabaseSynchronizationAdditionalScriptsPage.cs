/*
 * Lets the user choose SQL scripts to run before and after a database synchronization, as either
 * text typed into an embedded editor or a path to an external file. LoadToControls reads the
 * wizard's option group into the controls once, creating the two code editors and wiring the
 * change handlers. From then on, control events set the isChanged flag. SaveState writes the
 * controls back into the same option group only when that flag is set, then asks the wizard to
 * rebuild its page sequence.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using Devart.SytaTor.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.DXErrorProvider;
using Devart.Shell;
using Devart.Shell.Wizards;
using Devart.Shell.LanguageService;
using Devart.Shell.Controls;
using Devart.SytaTor.UI;

namespace Devart.SytaTor.Compare.Wizards {
  /// <summary>
  /// A wizard page typed by the comparison object of the owning synchronization wizard, which it
  /// reads and writes through that wizard's shared option group.
  /// </summary>
  public class DatabaseSynchronizationAdditionalScriptsPage<TComparisonObject> : WizardPage
    where TComparisonObject : class, IComparisonObject {
    /// <summary>
    /// Code editors built in LoadToControls rather than in InitializeComponent, so they stay null
    /// until the page first loads its state.
    /// </summary>
    private Control embeddedScriptBefore;
    private Control embeddedScriptAfter;
    /// <summary>
    /// Guards the one-time setup in LoadToControls so that editors and event handlers are created
    /// and attached only once.
    /// </summary>
    private bool afterInitialized;
    /// <summary>
    /// Dirty flag that decides whether SaveState writes anything back to the options.
    /// </summary>
    private bool isChanged;
    protected DatabaseSynchronizationWizard<TComparisonObject> databaseSynchronizationWizard;
    private IIocContainer container;
    private IOptionGroup syncOptions;
    private System.ComponentModel.IContainer components;
    private System.Windows.Forms.TableLayoutPanel tlpLayout;
    private DevExpress.XtraEditors.DXErrorProvider.DXErrorProvider errors;
    private CheckGroupControl gbAfter;
    private TableLayoutPanel tplAfter;
    private DevExpress.XtraEditors.CheckEdit cbIsUseEmbeddedScriptAfter;
    private DevExpress.XtraEditors.CheckEdit cbIsUseExternalScriptAfter;
    private DevExpress.XtraEditors.ButtonEdit edtExternalScriptAfter;
    private CheckGroupControl gbBefore;
    private TableLayoutPanel tplBefore;
    private DevExpress.XtraEditors.CheckEdit cbIsUseEmbeddedScriptBefore;
    private DevExpress.XtraEditors.CheckEdit cbIsUseExternalScriptBefore;
    private DevExpress.XtraEditors.ButtonEdit edtExternalScriptBefore;
    private DevExpress.XtraEditors.CheckEdit chkIncludeUseBefore;
    private DevExpress.XtraEditors.CheckEdit chkIncludeUseAfter;

    /// <summary>
    /// The wizard must be a DatabaseSynchronizationWizard of the same type argument, or the cast
    /// throws InvalidCastException. InitializeResources runs after InitializeComponent so that
    /// localized captions replace the designer text.
    /// </summary>
    public DatabaseSynchronizationAdditionalScriptsPage(IWizard wizard)
      : base(wizard) {

      InitializeComponent();
      InitializeResources();

      databaseSynchronizationWizard = (DatabaseSynchronizationWizard<TComparisonObject>)wizard;
      syncOptions = databaseSynchronizationWizard.Options;
      container = databaseSynchronizationWizard.Container;
    }

    public string HelpKeyword {
      get {
        return DbHelpKeywords.DataGenerationPopulationOutputPage;
      }
    }

    protected override void LoadStateInternal(bool reload) {
      base.LoadStateInternal(reload);
      LoadToControls();
    }

    /// <summary>
    /// Options are read only on the first call; later calls skip the whole block and only clear
    /// isChanged, so the controls keep whatever the user last entered.
    /// </summary>
    public virtual void LoadToControls() {
      if (!afterInitialized) {

        // Layout is suspended while the editors are inserted into row 1 of each inner table, the
        // 100% row, spanning both columns between the two radio rows.
        SuspendLayout();
        gbBefore.SuspendLayout();
        tplBefore.SuspendLayout();
        this.embeddedScriptBefore = CreateScriptEditorControl();
        this.embeddedScriptBefore.Dock = DockStyle.Fill;
        this.tplBefore.Controls.Add(this.embeddedScriptBefore, 0, 1);
        this.tplBefore.SetColumnSpan(this.embeddedScriptBefore, 2);
        this.tplBefore.ResumeLayout(false);
        this.gbBefore.ResumeLayout(false);

        this.gbAfter.SuspendLayout();
        this.tplAfter.SuspendLayout();
        this.embeddedScriptAfter = CreateScriptEditorControl();
        this.embeddedScriptAfter.Dock = DockStyle.Fill;
        this.tplAfter.Controls.Add(this.embeddedScriptAfter, 0, 1);
        this.tplAfter.SetColumnSpan(this.embeddedScriptAfter, 2);
        this.tplAfter.ResumeLayout(false);
        this.gbAfter.ResumeLayout(false);


        // A stored ExecuteCustomScriptTypeNone gets NoScriptPath added, so with no saved choice
        // the embedded-script radio starts selected and the group box starts unchecked.
        ExecuteCustomScriptType execBefore = syncOptions.GetValue<ExecuteCustomScriptType>("ExecuteCustomScriptTypeBefore");
        if (execBefore == ExecuteCustomScriptType.ExecuteCustomScriptTypeNone)
          execBefore = execBefore | ExecuteCustomScriptType.NoScriptPath;

        // The group box is checked only when every bit of UseEmbeddedScript is present, while the
        // two radios test for any bit of their own flags.
        gbBefore.Checked = ((execBefore & ExecuteCustomScriptType.UseEmbeddedScript) == ExecuteCustomScriptType.UseEmbeddedScript);
        cbIsUseEmbeddedScriptBefore.Checked = ((execBefore & ExecuteCustomScriptType.NoScriptPath) != 0);
        cbIsUseExternalScriptBefore.Checked = ((execBefore & ExecuteCustomScriptType.UseExternalScript) != 0);

        this.embeddedScriptBefore.Text = syncOptions.GetValue<string>("EmbeddedScriptBefore");

        this.edtExternalScriptBefore.Text = syncOptions.GetValue<string>("ExternalScriptBefore");

        // Attached after the text is set, so loading the saved script does not mark the page as
        // changed.
        this.embeddedScriptBefore.TextChanged += new EventHandler(ScriptBefore_TextChanged);

        ExecuteCustomScriptType execAfter = syncOptions.GetValue<ExecuteCustomScriptType>("ExecuteCustomScriptTypeAfter");
        if (execAfter == ExecuteCustomScriptType.ExecuteCustomScriptTypeNone)
          execAfter = execAfter | ExecuteCustomScriptType.NoScriptPath;

        gbAfter.Checked = ((execAfter & ExecuteCustomScriptType.UseEmbeddedScript) == ExecuteCustomScriptType.UseEmbeddedScript);
        cbIsUseEmbeddedScriptAfter.Checked = ((execAfter & ExecuteCustomScriptType.NoScriptPath) != 0);
        cbIsUseExternalScriptAfter.Checked = ((execAfter & ExecuteCustomScriptType.UseExternalScript) != 0);

        this.embeddedScriptAfter.Text = syncOptions.GetValue<string>("EmbeddedScriptAfter");

        this.edtExternalScriptAfter.Text = syncOptions.GetValue<string>("ExternalScriptAfter");
        // The after-script editor shares the same handler as the before side, since that handler
        // only sets the dirty flag.
        this.embeddedScriptAfter.TextChanged += new EventHandler(ScriptBefore_TextChanged);

        // The Include USE check boxes are shown only when the option group supports
        // IncludeUseDatabase. Otherwise they stay hidden, but SaveValueFromControls still writes
        // their Checked values.
        if (syncOptions.IsOptionSupported("IncludeUseDatabase")) {
          this.chkIncludeUseBefore.Visible = true;
          this.chkIncludeUseBefore.Text = CompareSR.IncludeUseDatabase;
          this.chkIncludeUseBefore.Checked = syncOptions.GetValue<bool>("IncludeStatementUSEBefore");
          // Enabled only while the external-script radio is selected, matching ControlsEnable.
          this.chkIncludeUseBefore.Enabled = this.cbIsUseExternalScriptBefore.Checked;
          this.chkIncludeUseBefore.CheckedChanged += new EventHandler(this.ScriptPath_CheckedChanged);

          this.chkIncludeUseAfter.Visible = true;
          this.chkIncludeUseAfter.Text = CompareSR.IncludeUseDatabase;
          this.chkIncludeUseAfter.Checked = syncOptions.GetValue<bool>("IncludeStatementUSEAfter");
          this.chkIncludeUseAfter.Enabled = this.cbIsUseExternalScriptAfter.Checked;
          this.chkIncludeUseAfter.CheckedChanged += new EventHandler(this.ScriptPath_CheckedChanged);
        }
        else {
          this.chkIncludeUseBefore.Visible = false;
          this.chkIncludeUseAfter.Visible = false;
        }

        this.gbBefore.CheckedChanged += new EventHandler(this.ScriptPath_CheckedChanged);
        this.cbIsUseEmbeddedScriptBefore.CheckedChanged += new EventHandler(this.RadioButton_CheckedChanged);
        this.cbIsUseExternalScriptBefore.CheckedChanged += new EventHandler(this.RadioButton_CheckedChanged);
        this.edtExternalScriptBefore.TextChanged += new EventHandler(this.ScriptBefore_TextChanged);

        // ControlsEnable also sets isChanged, but the reset at the end of this method cancels that
        // for the initial load.
        ControlsEnable();

        this.gbAfter.CheckedChanged += new EventHandler(this.ScriptPath_CheckedChanged);
        this.cbIsUseEmbeddedScriptAfter.CheckedChanged += new EventHandler(this.RadioButtonAfter_CheckedChanged);
        this.cbIsUseExternalScriptAfter.CheckedChanged += new EventHandler(this.RadioButtonAfter_CheckedChanged);
        this.edtExternalScriptAfter.TextChanged += new EventHandler(this.ScriptBefore_TextChanged);

        ControlsEnableAfter();

        this.ResumeLayout(false);
        this.PerformLayout();
        afterInitialized = true;
      }
      // Runs on every load, so entering the page again without edits leaves SaveState with nothing
      // to do.
      isChanged = false;
    }


    private void ScriptBefore_TextChanged(object sender, EventArgs e) {
      isChanged = true;
    }

    private void ScriptPath_CheckedChanged(object sender, EventArgs e) {
      isChanged = true;
    }

    /// <summary>
    /// Both radios on the before side share this handler, so either one's CheckedChanged re-syncs
    /// the enabled state of every before-side input.
    /// </summary>
    private void RadioButton_CheckedChanged(object sender, EventArgs e) {
      ControlsEnable();
    }

    private void RadioButtonAfter_CheckedChanged(object sender, EventArgs e) {
      ControlsEnableAfter();
    }

    /// <summary>
    /// Enables the embedded editor for the embedded radio, and the path box and Include USE box for
    /// the external radio, then marks the page changed.
    /// </summary>
    private void ControlsEnable() {
      isChanged = true;
      this.embeddedScriptBefore.Enabled = this.cbIsUseEmbeddedScriptBefore.Checked;
      this.edtExternalScriptBefore.Enabled = this.cbIsUseExternalScriptBefore.Checked;
      this.chkIncludeUseBefore.Enabled = this.cbIsUseExternalScriptBefore.Checked;
    }

    private void ControlsEnableAfter() {
      isChanged = true;
      this.embeddedScriptAfter.Enabled = this.cbIsUseEmbeddedScriptAfter.Checked;
      this.edtExternalScriptAfter.Enabled = this.cbIsUseExternalScriptAfter.Checked;
      this.chkIncludeUseAfter.Enabled = this.cbIsUseExternalScriptAfter.Checked;
    }

    /// <summary>
    /// Builds a plain code editor through the shell's editor service. Gutter, line numbers,
    /// outlining, bookmarks, splitting and the popup menu are turned off, and both scroll bars are
    /// shown. The language service then attaches an editor source to it. The returned object is
    /// used both as ICodeEditor and as a WinForms Control.
    /// </summary>
    private Control CreateScriptEditorControl() {
      ICodeEditor sql = (ICodeEditor)ServiceManager.TextEditors.CreateEditor(TextEditorType.Code, null);
      sql.SetProperty("PopupMenuId", null);
      sql.SetProperty("GutterVisible", false);
      sql.SetProperty("AllowLineBookmarks", false);
      sql.SetProperty("ShowLineNumbers", false);
      sql.SetProperty("AllowOutlining", false);
      sql.SetProperty("DrawLineModifiers", false);
      sql.SetProperty("DrawStatementContours", false);
      sql.SetProperty("ScrollBars", Devart.Shell.ScrollBars.Both);
      sql.SetProperty("Inplaced", true);
      sql.SetProperty("BorderVisible", true);
      sql.SetProperty("AllowSplitHorz", false);
      sql.SetProperty("AllowSplitVert", false);
      ((Control)sql).Margin = new Padding(16, 8, 0, 4);

      ILanguageService languageService = ServiceManager.GetService<ILanguageService>();
      languageService.CreateEditorSource(sql);
      return (Control)sql;
    }

    /// <summary>
    /// Shared by both path boxes. The sender identifies which box gets the chosen file name.
    /// FilterIndex is 1-based, so the dialog opens on the *.sql filter. Cancelling leaves the text
    /// unchanged.
    /// </summary>
    private void edtScriptFileName_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e) {
      DevExpress.XtraEditors.ButtonEdit textEdit = sender as DevExpress.XtraEditors.ButtonEdit;

      OpenFileDialog openFileDialog1 = new OpenFileDialog();
      openFileDialog1.Filter = "sql files (*.sql)|*.sql|All files (*.*)|*.*";
      openFileDialog1.FilterIndex = 1;
      openFileDialog1.RestoreDirectory = true;
      openFileDialog1.Multiselect = false;
      openFileDialog1.Title = Devart.Shell.ShellSR.OpenFileDialogCaption;
      if (openFileDialog1.ShowDialog() == DialogResult.OK)
        textEdit.Text = openFileDialog1.FileName;
    }

    /// <summary>
    /// Rebuilds each flag set from scratch. For example, group checked with the embedded radio
    /// selected gives None | UseEmbeddedScript | NoScriptPath.
    /// </summary>
    private void SaveValueFromControls() {

      ExecuteCustomScriptType execBefore = ExecuteCustomScriptType.ExecuteCustomScriptTypeNone;
      if (gbBefore.Checked)
        execBefore |= ExecuteCustomScriptType.UseEmbeddedScript;
      if (cbIsUseEmbeddedScriptBefore.Checked)
        execBefore |= ExecuteCustomScriptType.NoScriptPath;
      if (cbIsUseExternalScriptBefore.Checked)
        execBefore |= ExecuteCustomScriptType.UseExternalScript;

      // The two radios share a RadioGroupIndex (1 before, 0 after), so the UI normally lets only
      // one be checked. If both flags are set, an exception is thrown before any before-side
      // option is written.
      if (((execBefore & ExecuteCustomScriptType.NoScriptPath) != 0) && ((execBefore & ExecuteCustomScriptType.UseExternalScript) != 0))
        throw new Exception(@"UseEmbeddedScript and UseExternalScript are mutually exclusive!");

      syncOptions.SetValue("ExecuteCustomScriptTypeBefore", execBefore);
      syncOptions.SetValue("EmbeddedScriptBefore", this.embeddedScriptBefore.Text);
      syncOptions.SetValue("ExternalScriptBefore", this.edtExternalScriptBefore.Text);
      syncOptions.SetValue("IncludeStatementUSEBefore", this.chkIncludeUseBefore.Checked);

      ExecuteCustomScriptType execAfter = ExecuteCustomScriptType.ExecuteCustomScriptTypeNone;
      if (gbAfter.Checked)
        execAfter |= ExecuteCustomScriptType.UseEmbeddedScript;
      if (cbIsUseEmbeddedScriptAfter.Checked)
        execAfter |= ExecuteCustomScriptType.NoScriptPath;
      if (cbIsUseExternalScriptAfter.Checked)
        execAfter |= ExecuteCustomScriptType.UseExternalScript;

      if (((execAfter & ExecuteCustomScriptType.NoScriptPath) != 0) && ((execAfter & ExecuteCustomScriptType.UseExternalScript) != 0))
        throw new Exception(@"UseEmbeddedScript and UseExternalScript are mutually exclusive!");

      syncOptions.SetValue("ExecuteCustomScriptTypeAfter", execAfter);
      syncOptions.SetValue("EmbeddedScriptAfter", this.embeddedScriptAfter.Text);
      syncOptions.SetValue("ExternalScriptAfter", this.edtExternalScriptAfter.Text);
      syncOptions.SetValue("IncludeStatementUSEAfter", this.chkIncludeUseAfter.Checked);
    }

    /// <summary>
    /// If SaveValueFromControls throws, ChangeSequence is skipped and isChanged stays true, so the
    /// next SaveState tries again.
    /// </summary>
    public override void SaveState() {
      base.SaveState();

      if (isChanged) {
        SaveValueFromControls();
        // Called only after the options are updated, so the wizard rebuilds its sequence from the
        // new values.
        databaseSynchronizationWizard.ChangeSequence();
        isChanged = false;
      }
    }

    /// <summary>
    /// components owns the DXErrorProvider created in InitializeComponent.
    /// </summary>
    protected override void Dispose(bool disposing) {
      if (disposing && (components != null)) {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    /// <summary>
    /// Builds the static layout: two radio-style check groups stacked at 50% each, and inside each
    /// a four-row table holding the embedded radio, an empty editor row, the external radio with
    /// its path box, and the Include USE box. The captions set here are replaced by
    /// InitializeResources.
    /// </summary>
    private void InitializeComponent() {
      this.components = new System.ComponentModel.Container();
      this.tlpLayout = new System.Windows.Forms.TableLayoutPanel();
      this.gbAfter = new Devart.Shell.Controls.CheckGroupControl();
      this.tplAfter = new System.Windows.Forms.TableLayoutPanel();
      this.cbIsUseEmbeddedScriptAfter = new DevExpress.XtraEditors.CheckEdit();
      this.cbIsUseExternalScriptAfter = new DevExpress.XtraEditors.CheckEdit();
      this.edtExternalScriptAfter = new DevExpress.XtraEditors.ButtonEdit();
      this.chkIncludeUseAfter = new DevExpress.XtraEditors.CheckEdit();
      this.gbBefore = new Devart.Shell.Controls.CheckGroupControl();
      this.tplBefore = new System.Windows.Forms.TableLayoutPanel();
      this.cbIsUseEmbeddedScriptBefore = new DevExpress.XtraEditors.CheckEdit();
      this.cbIsUseExternalScriptBefore = new DevExpress.XtraEditors.CheckEdit();
      this.edtExternalScriptBefore = new DevExpress.XtraEditors.ButtonEdit();
      this.chkIncludeUseBefore = new DevExpress.XtraEditors.CheckEdit();
      this.errors = new DevExpress.XtraEditors.DXErrorProvider.DXErrorProvider(this.components);
      this.tlpLayout.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.gbAfter)).BeginInit();
      this.gbAfter.SuspendLayout();
      this.tplAfter.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.cbIsUseEmbeddedScriptAfter.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.cbIsUseExternalScriptAfter.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.edtExternalScriptAfter.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.chkIncludeUseAfter.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.gbBefore)).BeginInit();
      this.gbBefore.SuspendLayout();
      this.tplBefore.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.cbIsUseEmbeddedScriptBefore.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.cbIsUseExternalScriptBefore.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.edtExternalScriptBefore.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.chkIncludeUseBefore.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.errors)).BeginInit();
      this.SuspendLayout();
      // 
      // tlpLayout
      // 
      this.tlpLayout.AutoSize = true;
      this.tlpLayout.ColumnCount = 1;
      this.tlpLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
      this.tlpLayout.Controls.Add(this.gbAfter, 0, 1);
      this.tlpLayout.Controls.Add(this.gbBefore, 0, 0);
      this.tlpLayout.Dock = System.Windows.Forms.DockStyle.Fill;
      this.tlpLayout.Location = new System.Drawing.Point(0, 0);
      this.tlpLayout.Margin = new System.Windows.Forms.Padding(0);
      this.tlpLayout.Name = "tlpLayout";
      this.tlpLayout.Padding = new System.Windows.Forms.Padding(8);
      this.tlpLayout.RowCount = 2;
      this.tlpLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
      this.tlpLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
      this.tlpLayout.Size = new System.Drawing.Size(602, 389);
      this.tlpLayout.TabIndex = 7;
      // 
      // gbAfter
      // 
      this.gbAfter.AutoSize = true;
      this.gbAfter.Checked = false;
      this.gbAfter.CheckEditEnabled = true;
      this.gbAfter.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
      this.gbAfter.Controls.Add(this.tplAfter);
      this.gbAfter.Dock = System.Windows.Forms.DockStyle.Fill;
      this.gbAfter.Location = new System.Drawing.Point(8, 202);
      this.gbAfter.Margin = new System.Windows.Forms.Padding(0, 8, 0, 0);
      this.gbAfter.Name = "gbAfter";
      this.gbAfter.Size = new System.Drawing.Size(586, 179);
      this.gbAfter.TabIndex = 6;
      this.gbAfter.Text = "Scripts to execute after:";
      // 
      // tplAfter
      // 
      this.tplAfter.AutoSize = true;
      this.tplAfter.ColumnCount = 2;
      this.tplAfter.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
      this.tplAfter.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
      this.tplAfter.Controls.Add(this.cbIsUseEmbeddedScriptAfter, 0, 0);
      this.tplAfter.Controls.Add(this.cbIsUseExternalScriptAfter, 0, 2);
      this.tplAfter.Controls.Add(this.edtExternalScriptAfter, 1, 2);
      this.tplAfter.Controls.Add(this.chkIncludeUseAfter, 1, 3);
      this.tplAfter.Dock = System.Windows.Forms.DockStyle.Fill;
      this.tplAfter.Name = "tplAfter";
      this.tplAfter.Padding = new System.Windows.Forms.Padding(8);
      this.tplAfter.RowCount = 4;
      this.tplAfter.RowStyles.Add(new System.Windows.Forms.RowStyle());
      this.tplAfter.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
      this.tplAfter.RowStyles.Add(new System.Windows.Forms.RowStyle());
      this.tplAfter.RowStyles.Add(new System.Windows.Forms.RowStyle());
      this.tplAfter.Size = new System.Drawing.Size(582, 156);
      this.tplAfter.TabIndex = 1;
      // 
      // cbIsUseEmbeddedScriptAfter
      // 
      this.cbIsUseEmbeddedScriptAfter.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
      this.cbIsUseEmbeddedScriptAfter.Name = "cbIsUseEmbeddedScriptAfter";
      this.cbIsUseEmbeddedScriptAfter.Properties.AutoWidth = true;
      this.cbIsUseEmbeddedScriptAfter.Properties.Caption = "Use embedded script:";
      this.cbIsUseEmbeddedScriptAfter.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.UserDefined;
      this.cbIsUseEmbeddedScriptAfter.Properties.RadioGroupIndex = 0;
      this.cbIsUseEmbeddedScriptAfter.Size = new System.Drawing.Size(126, 19);
      this.cbIsUseEmbeddedScriptAfter.TabIndex = 3;
      this.cbIsUseEmbeddedScriptAfter.TabStop = false;
      // 
      // cbIsUseExternalScriptAfter
      // 
      this.cbIsUseExternalScriptAfter.Margin = new System.Windows.Forms.Padding(0, 8, 0, 0);
      this.cbIsUseExternalScriptAfter.Name = "cbIsUseExternalScriptAfter";
      this.cbIsUseExternalScriptAfter.Properties.AutoWidth = true;
      this.cbIsUseExternalScriptAfter.Properties.Caption = "Use external script:";
      this.cbIsUseExternalScriptAfter.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.UserDefined;
      this.cbIsUseExternalScriptAfter.Properties.RadioGroupIndex = 0;
      this.cbIsUseExternalScriptAfter.Size = new System.Drawing.Size(116, 19);
      this.cbIsUseExternalScriptAfter.TabIndex = 4;
      this.cbIsUseExternalScriptAfter.TabStop = false;
      // 
      // edtExternalScriptAfter
      // 
      this.edtExternalScriptAfter.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
      this.edtExternalScriptAfter.EditValue = "";
      this.edtExternalScriptAfter.Location = new System.Drawing.Point(134, 101);
      this.edtExternalScriptAfter.Margin = new System.Windows.Forms.Padding(0, 8, 0, 0);
      this.edtExternalScriptAfter.Name = "edtExternalScriptAfter";
      this.edtExternalScriptAfter.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton() });
      this.edtExternalScriptAfter.Size = new System.Drawing.Size(440, 20);
      this.edtExternalScriptAfter.TabIndex = 3;
      this.edtExternalScriptAfter.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.edtScriptFileName_ButtonClick);
      // 
      // chkIncludeUseAfter
      // 
      this.chkIncludeUseAfter.Location = new System.Drawing.Point(134, 129);
      this.chkIncludeUseAfter.Margin = new System.Windows.Forms.Padding(0, 8, 0, 0);
      this.chkIncludeUseAfter.Name = "chkIncludeUseAfter";
      this.chkIncludeUseAfter.Properties.AutoWidth = true;
      this.chkIncludeUseAfter.Properties.Caption = "Include Use ";
      this.chkIncludeUseAfter.Size = new System.Drawing.Size(81, 19);
      this.chkIncludeUseAfter.TabIndex = 6;
      // 
      // gbBefore
      // 
      this.gbBefore.AutoSize = true;
      this.gbBefore.Checked = false;
      this.gbBefore.CheckEditEnabled = true;
      this.gbBefore.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
      this.gbBefore.Controls.Add(this.tplBefore);
      this.gbBefore.Dock = System.Windows.Forms.DockStyle.Fill;
      this.gbBefore.Location = new System.Drawing.Point(8, 8);
      this.gbBefore.Margin = new System.Windows.Forms.Padding(0);
      this.gbBefore.Name = "gbBefore";
      this.gbBefore.Size = new System.Drawing.Size(586, 186);
      this.gbBefore.TabIndex = 5;
      this.gbBefore.Text = "Scripts to execute before:";
      // 
      // tplBefore
      // 
      this.tplBefore.AutoSize = true;
      this.tplBefore.ColumnCount = 2;
      this.tplBefore.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
      this.tplBefore.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
      this.tplBefore.Controls.Add(this.cbIsUseEmbeddedScriptBefore, 0, 0);
      this.tplBefore.Controls.Add(this.cbIsUseExternalScriptBefore, 0, 2);
      this.tplBefore.Controls.Add(this.edtExternalScriptBefore, 1, 2);
      this.tplBefore.Controls.Add(this.chkIncludeUseBefore, 1, 3);
      this.tplBefore.Dock = System.Windows.Forms.DockStyle.Fill;
      this.tplBefore.Location = new System.Drawing.Point(2, 21);
      this.tplBefore.Name = "tplBefore";
      this.tplBefore.Padding = new System.Windows.Forms.Padding(8);
      this.tplBefore.RowCount = 4;
      this.tplBefore.RowStyles.Add(new System.Windows.Forms.RowStyle());
      this.tplBefore.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
      this.tplBefore.RowStyles.Add(new System.Windows.Forms.RowStyle());
      this.tplBefore.RowStyles.Add(new System.Windows.Forms.RowStyle());
      this.tplBefore.Size = new System.Drawing.Size(582, 163);
      this.tplBefore.TabIndex = 1;
      // 
      // cbIsUseEmbeddedScriptBefore
      // 
      this.cbIsUseEmbeddedScriptBefore.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
      this.cbIsUseEmbeddedScriptBefore.Name = "cbIsUseEmbeddedScriptBefore";
      this.cbIsUseEmbeddedScriptBefore.Properties.AutoWidth = true;
      this.cbIsUseEmbeddedScriptBefore.Properties.Caption = "Use embedded script:";
      this.cbIsUseEmbeddedScriptBefore.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.UserDefined;
      this.cbIsUseEmbeddedScriptBefore.Properties.RadioGroupIndex = 1;
      this.cbIsUseEmbeddedScriptBefore.Size = new System.Drawing.Size(126, 19);
      this.cbIsUseEmbeddedScriptBefore.TabIndex = 3;
      this.cbIsUseEmbeddedScriptBefore.TabStop = false;
      // 
      // cbIsUseExternalScriptBefore
      // 
      this.cbIsUseExternalScriptBefore.Location = new System.Drawing.Point(8, 108);
      this.cbIsUseExternalScriptBefore.Margin = new System.Windows.Forms.Padding(0, 8, 0, 0);
      this.cbIsUseExternalScriptBefore.Name = "cbIsUseExternalScriptBefore";
      this.cbIsUseExternalScriptBefore.Properties.AutoWidth = true;
      this.cbIsUseExternalScriptBefore.Properties.Caption = "Use external script:";
      this.cbIsUseExternalScriptBefore.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.UserDefined;
      this.cbIsUseExternalScriptBefore.Properties.RadioGroupIndex = 1;
      this.cbIsUseExternalScriptBefore.Size = new System.Drawing.Size(116, 19);
      this.cbIsUseExternalScriptBefore.TabIndex = 4;
      this.cbIsUseExternalScriptBefore.TabStop = false;
      // 
      // edtExternalScriptBefore
      // 
      this.edtExternalScriptBefore.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
      this.edtExternalScriptBefore.EditValue = "";
      this.edtExternalScriptBefore.Location = new System.Drawing.Point(134, 108);
      this.edtExternalScriptBefore.Margin = new System.Windows.Forms.Padding(0, 8, 0, 0);
      this.edtExternalScriptBefore.Name = "edtExternalScriptBefore";
      this.edtExternalScriptBefore.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton() });
      this.edtExternalScriptBefore.Size = new System.Drawing.Size(440, 20);
      this.edtExternalScriptBefore.TabIndex = 3;
      this.edtExternalScriptBefore.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.edtScriptFileName_ButtonClick);
      // 
      // chkIncludeUseBefore
      // 
      this.chkIncludeUseBefore.Location = new System.Drawing.Point(134, 136);
      this.chkIncludeUseBefore.Margin = new System.Windows.Forms.Padding(0, 8, 0, 0);
      this.chkIncludeUseBefore.Name = "chkIncludeUseBefore";
      this.chkIncludeUseBefore.Properties.AutoWidth = true;
      this.chkIncludeUseBefore.Properties.Caption = "Include Use";
      this.chkIncludeUseBefore.Size = new System.Drawing.Size(81, 19);
      this.chkIncludeUseBefore.TabIndex = 5;
      // 
      // errors
      // 
      this.errors.ContainerControl = this;
      // 
      // DataPopulationAddtionalScriptsPage
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.tlpLayout);
      this.Margin = new System.Windows.Forms.Padding(0);
      this.Name = "DataPopulationAddtionalScriptsPage";
      this.Size = new System.Drawing.Size(602, 389);
      this.tlpLayout.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.gbAfter)).EndInit();
      this.gbAfter.ResumeLayout(false);
      this.gbAfter.PerformLayout();
      this.tplAfter.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.cbIsUseEmbeddedScriptAfter.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.cbIsUseExternalScriptAfter.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.edtExternalScriptAfter.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.chkIncludeUseAfter.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.gbBefore)).EndInit();
      this.gbBefore.ResumeLayout(false);
      this.gbBefore.PerformLayout();
      this.tplBefore.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.cbIsUseEmbeddedScriptBefore.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.cbIsUseExternalScriptBefore.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.edtExternalScriptBefore.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.chkIncludeUseBefore.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.errors)).EndInit();
      this.ResumeLayout(false);
    }

    /// <summary>
    /// Overrides the designer captions with localized strings. The Include USE captions are set
    /// again in LoadToControls when that option is supported.
    /// </summary>
    private void InitializeResources() {
      this.gbAfter.Text = Devart.SytaTor.CompareRes.DatabaseSynchronizationAdditionalScriptsPage_gbAfter_Text;
      this.cbIsUseEmbeddedScriptAfter.Properties.Caption = Devart.SytaTor.CompareRes.DatabaseSynchronizationAdditionalScriptsPage_cbIsUseEmbeddedScriptAfter_Properties_Caption;
      this.cbIsUseExternalScriptAfter.Properties.Caption = Devart.SytaTor.CompareRes.DatabaseSynchronizationAdditionalScriptsPage_cbIsUseExternalScriptAfter_Properties_Caption;
      this.chkIncludeUseAfter.Properties.Caption = Devart.SytaTor.CompareRes.DatabaseSynchronizationAdditionalScriptsPage_chkIncludeUseAfter_Properties_Caption;
      this.gbBefore.Text = Devart.SytaTor.CompareRes.DatabaseSynchronizationAdditionalScriptsPage_gbBefore_Text;
      this.cbIsUseEmbeddedScriptBefore.Properties.Caption = Devart.SytaTor.CompareRes.DatabaseSynchronizationAdditionalScriptsPage_cbIsUseEmbeddedScriptBefore_Properties_Caption;
      this.cbIsUseExternalScriptBefore.Properties.Caption = Devart.SytaTor.CompareRes.DatabaseSynchronizationAdditionalScriptsPage_cbIsUseExternalScriptBefore_Properties_Caption;
      this.chkIncludeUseBefore.Properties.Caption = Devart.SytaTor.CompareRes.DatabaseSynchronizationAdditionalScriptsPage_chkIncludeUseBefore_Properties_Caption;
    }
  }
}
