/*
 * A wizard page where the user chooses a connection, a target database, a script file and its
 * encoding before a script is executed. The constructor builds a two-column, eleven-row table,
 * configures each editor and binds it to an ExecuteScriptModel, which holds all the page state.
 * The page listens to the model's PropertyChanged to show or hide the optional rows and to refresh
 * the wizard buttons, and it takes CanContinue straight from the model. Each forward entry into
 * the page reloads the connections and asks the model to refresh its databases. The file name can
 * be typed, picked in a file dialog or dropped onto the editor.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Devart.Shell;
using Devart.Shell.Wizards;
using Devart.Shell.UI.Forms;
using Devart.Shell.UI.XtraEditors;
using Devart.Shell.Drawing;
using Devart.Shell.Common.Utils;
using Devart.SytaTor;
using Devart.SytaTor.Controls;
using Devart.SytaTor.Wizards;
using Devart.SytaTor.SchemaTools;
using Devart.SytaTor.SqlServer;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;

namespace App.SqlServer.Export
{
  // Execute script wizard connection page
  internal class ExecuteScriptConnectionPage : WizardPage
  {
    #region Constructors

    public ExecuteScriptConnectionPage(IWizard pWizard) : base(pWizard)
    {
      m_cbConnection = new ConnectionComboBox();
      m_cbDatabase = new DatabaseComboBox();
      m_edFileName = new DButtonEdit();
      m_cbEncoding = new DComboBoxEdit();
      m_lbZipInfo = new DSeparator(SqlSchemaToolsRes.SqlExecuteScriptConnectionPage_lbZipInfo_Text, HorzAlignment.Default);
      m_lbSqlFileName = new DLabelControl();
      m_lbComment = new DLabelControl();
      m_edComment = new DMemoEdit();
      m_lbWarning = new DLabelControl(true);

      // The model is created before the editors are configured because the database presenter and
      // the encoding list both come from it; the cast throws if the wizard is not an
      // ExecuteScriptWizard.
      m_model = new ExecuteScriptModel((ExecuteScriptWizard)pWizard);

      DTableLayoutPanel tlpMain = new DTableLayoutPanel();

      // Layout is suspended until ResumeLayout(true) near the end of the constructor, so the many
      // Add and SetColumnSpan calls don't each trigger a relayout.
      tlpMain.SuspendLayout();
      tlpMain.Name = "tlpMain";
      tlpMain.ColumnCount = 2;
      tlpMain.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
      tlpMain.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
      // Every row starts as a default RowStyle, which auto-sizes; only row 9 is switched to a
      // percentage below.
      tlpMain.RowCount = 11;
      for (int i = 0; i < tlpMain.RowCount; i++)
        tlpMain.RowStyles.Add(new RowStyle());

      tlpMain.Controls.Add(new DLabelControl() { Name = "lbConnection", Text = SqlSchemaToolsRes.SqlExecuteScriptConnectionPage_lbConnection_Text }, 0, 0);
      // Connection and database sit side by side in the two 50% columns, with labels in row 0 and
      // editors in row 1; every later row spans both columns.
      tlpMain.Controls.Add(Paddings.Stick(m_cbConnection, AnchorStyles.Top), 0, 1);
      tlpMain.Controls.Add(new DLabelControl() { Name = "lbDatabase", Text = SqlSchemaToolsRes.SqlExecuteScriptConnectionPage_lbDatabase_Text }, 1, 0);
      tlpMain.Controls.Add(Paddings.Stick(m_cbDatabase, AnchorStyles.Top), 1, 1);
      DLabelControl lbFileName;
      tlpMain.Controls.Add(lbFileName = new DLabelControl() { Name = "lbFileName", Text = SqlSchemaToolsRes.SqlExecuteScriptConnectionPage_lbFileName_Text }, 0, 2);
      tlpMain.SetColumnSpan(lbFileName, 2);
      tlpMain.Controls.Add(Paddings.Stick(m_edFileName, AnchorStyles.Top), 0, 3);
      tlpMain.SetColumnSpan(m_edFileName, 2);
      DLabelControl lbEncoding;
      tlpMain.Controls.Add(lbEncoding = new DLabelControl() { Name = "lbEncoding", Text = SqlSchemaToolsRes.SqlExecuteScriptConnectionPage_lbEncoding_Text }, 0, 4);
      tlpMain.SetColumnSpan(lbEncoding, 2);
      tlpMain.Controls.Add(Paddings.Stick(m_cbEncoding, AnchorStyles.Top), 0, 5);
      tlpMain.SetColumnSpan(m_cbEncoding, 2);
      tlpMain.Controls.Add(m_lbZipInfo, 0, 6);
      tlpMain.SetColumnSpan(m_lbZipInfo, 2);
      tlpMain.Controls.Add(Paddings.Indent(m_lbSqlFileName, AnchorStyles.Left, 1), 0, 7);
      tlpMain.SetColumnSpan(m_lbSqlFileName, 2);
      tlpMain.Controls.Add(Paddings.Indent(m_lbComment, AnchorStyles.Left, 1), 0, 8);
      tlpMain.SetColumnSpan(m_lbComment, 2);
      tlpMain.Controls.Add(Paddings.Stick(Paddings.Indent(m_edComment, AnchorStyles.Left, 1), AnchorStyles.Top), 0, 9);
      tlpMain.SetColumnSpan(m_edComment, 2);
      // Row 9 holds the comment memo and, at 100%, absorbs all height left over by the auto-sized
      // rows.
      tlpMain.RowStyles[9].SizeType = SizeType.Percent;
      tlpMain.RowStyles[9].Height = 100F;
      tlpMain.Controls.Add(m_lbWarning, 0, 10);
      tlpMain.SetColumnSpan(m_lbWarning, 2);

      m_cbConnection.CanBeEmpty = false;
      m_cbConnection.ForceRefresh = true;
      m_cbConnection.Initialized = false;
      m_cbConnection.Name = "cbConnection";
      m_cbConnection.ObjectsGetter = null;
      m_cbConnection.Properties.Initialized = false;
      m_cbConnection.ManagerShow += cbConnection_ManagerShow;

      m_cbDatabase.AllowAddNewDatabase = false;
      m_cbDatabase.CanBeEmpty = false;
      m_cbDatabase.ForceRefresh = true;
      m_cbDatabase.Initialized = false;
      m_cbDatabase.Name = "cbDatabase";
      m_cbDatabase.ObjectsGetter = null;
      m_cbDatabase.Properties.TextEditStyle = TextEditStyles.HideTextEditor;
      // The database list is shaped by a presenter the model supplies.
      m_cbDatabase.Presenter = m_model.GetDatabasePresenter();

      // AllowDrop must be on for the DragEnter and DragDrop handlers wired below to be raised.
      m_edFileName.AllowDrop = true;
      m_edFileName.Name = "edFileName";
      m_edFileName.ButtonClick += edFileName_ButtonClick;
      m_edFileName.DragDrop += edFileName_DragDrop;
      m_edFileName.DragEnter += edFileName_DragEnter;

      m_cbEncoding.Name = "cbEncoding";
      m_cbEncoding.Properties.TextEditStyle = TextEditStyles.HideTextEditor;
      // The items are taken from the model and are cast to System.Text.EncodingInfo when
      // displayed, so both display handlers depend on that item type.
      m_cbEncoding.Properties.Items.AddRange(m_model.GetEncodings());
      m_cbEncoding.Properties.CustomItemDisplayText += cbEncoding_CustomItemDisplayText;
      m_cbEncoding.Properties.CustomDisplayText += new DevExpress.XtraEditors.Controls.CustomDisplayTextEventHandler(cbEncoding_CustomDisplayText);

      m_lbZipInfo.Name = "lbZipInfo";
      m_lbZipInfo.Text = SqlSchemaToolsRes.SqlExecuteScriptConnectionPage_lbZipInfo_Text;
      // The zip separator, file name label, comment and warning rows all start hidden;
      // Wizard_PropertyChanged shows them when the model reports the matching visibility property.
      m_lbZipInfo.Visible = false;

      m_lbSqlFileName.Name = "lbSqlFileName";
      m_lbSqlFileName.Visible = false;

      m_lbComment.Name = "lbComment";
      m_lbComment.Text = SqlSchemaToolsRes.SqlExecuteScriptConnectionPage_lbComment_Text;
      m_lbComment.Visible = false;

      m_edComment.Name = "edComment";
      m_edComment.Properties.ReadOnly = true;
      m_edComment.Properties.ScrollBars = System.Windows.Forms.ScrollBars.None;
      m_edComment.Properties.WordWrap = false;
      m_edComment.Visible = false;

      m_lbWarning.Name = "lbWarning";
      m_lbWarning.Image = new ImageDescriptor(21, new System.Drawing.Size(32, 32));
      m_lbWarning.Text = SqlSchemaToolsRes.SqlExecuteScriptConnectionPage_lbWarning_Text;
      m_lbWarning.Visible = false;

      Padding = Paddings.DefaultPadding;

      tlpMain.ResumeLayout(true);

      Controls.Add(tlpMain);
      Name = "SqlExecuteScriptConnectionPage";

      // get default directory for the file dialog
      m_defaultPath = RegUtils.GetDirectoryFromRegistry(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "SchemaExportFolder", true);
      if (String.IsNullOrEmpty(m_defaultPath))
        m_defaultPath = RegUtils.GetApplicationDocumentsDirectory(true);

      // The file name editor gets initial focus.
      ActiveControl = m_edFileName;

      // Bindings come after all editors are configured; the model then receives the database
      // combo's async loader and, last, the page subscribes to its change notifications.
      MakeBindings();
      m_model.databaseInitializer = m_cbDatabase.InitializeObjectsAsync;
      m_model.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(Wizard_PropertyChanged);
    }

    #endregion

    #region Protected methods

    /// <summary>
    /// The page owns the model it created, so it disposes it along with itself.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      if (disposing)
        m_model.Dispose();

      base.Dispose(disposing);
    }

    #endregion

    #region Protected properties

    protected override bool CanContinue
    {
      get { return m_model.CanContinue; }
    }

    #endregion

    #region Protected override methods

    protected override void LoadStateInternal(bool state)
    {
      base.LoadStateInternal(state);

      // Going back skips the reload, so connections and databases are refreshed only when the page
      // is reached moving forward, and again each time it is.
      if (!state)
        return; // back
      m_cbConnection.InitializeConnections();
      UpdateSource();
    }

    #endregion


    #region Private methods
    private void MakeBindings()
    {
      // OnPropertyChanged pushes each edit into the model at once rather than on validation, so
      // CanContinue tracks the editors as the user types or picks.
      m_cbEncoding.DataBindings.Add("EditValue", m_model, "EncodingInfo", false, DataSourceUpdateMode.OnPropertyChanged);
      m_cbConnection.DataBindings.Add("Text", m_model, "ConnectionName", false, DataSourceUpdateMode.OnPropertyChanged);
      m_cbConnection.DataBindings.Add("Provider", m_model, "Provider");
      // The database binding maps an empty model value to the SchemaToolsSR.AsInScript entry and
      // back. For example, DatabaseName null or "" is shown as AsInScript, and choosing AsInScript
      // stores null. Parse compares by reference, so it matches when the editor returns that same
      // string instance.
      Binding binding = new Binding("EditValue", m_model, "DatabaseName", false, DataSourceUpdateMode.OnPropertyChanged) { DataSourceNullValue = null, FormattingEnabled = true };
      binding.Format += delegate (object sender, ConvertEventArgs e) { e.Value = String.IsNullOrEmpty((string)e.Value) ? SchemaToolsSR.AsInScript : e.Value; };
      binding.Parse += delegate (object sender, ConvertEventArgs e) { e.Value = (object)SchemaToolsSR.AsInScript == e.Value ? null : e.Value; };
      m_cbDatabase.DataBindings.Add(binding);
      m_edFileName.DataBindings.Add("EditValue", m_model, "FileName", false, DataSourceUpdateMode.OnPropertyChanged);
      // Comment and SqlFileName feed read-only display controls.
      m_edComment.DataBindings.Add("Text", m_model, "Comment");
      m_lbSqlFileName.DataBindings.Add("Text", m_model, "SqlFileName");
    }

    /// <summary>
    /// Databases are refreshed first; the connection combo is set only when the model returns
    /// connection support, and the buttons are updated either way.
    /// </summary>
    private void UpdateSource()
    {
      m_model.RefreshDatabases();
      var connectionSupport = m_model.GetConnectionSupport();
      if (connectionSupport != null)
        m_cbConnection.SetValue(connectionSupport);

      UpdateButtons();
    }

    private void edFileName_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
    {
      string directory, fileName;
      // The current file name is split so the dialog can open in its folder with the name
      // preselected.
      FileUtils.DecomposePath(m_model.FileName, out directory, out fileName);
      OpenFileDialog oFileDialog;
      using (oFileDialog = new OpenFileDialog())
      {
        // The conditional binds looser than +, so with the ZipSupport feature only the schema
        // import filter is used; without it the SQL filter is followed by the any-file filter.
        oFileDialog.Filter = ServiceManager.Features.IsAvailable("ZipSupport") ?
             DbStringsRes.SchemaImportFileFilter : DbStringsRes.SqlFileFilter + "|" + GlossaryRes.AnyFileFilter;
        // The file's own folder wins when it differs from the default path and exists. For
        // example, with m_defaultPath "D:\Docs" and FileName "C:\Work\a.sql", the dialog opens in
        // C:\Work if that folder exists, otherwise in D:\Docs.
        if (m_defaultPath != directory && Directory.Exists(directory))
          oFileDialog.InitialDirectory = directory;
        else
          oFileDialog.InitialDirectory = m_defaultPath;
        oFileDialog.FileName = fileName;
        oFileDialog.FilterIndex = 0; // for sql format filter should be by default
        // The wizard's current page is used as the dialog owner.
        if (oFileDialog.ShowDialog((IWin32Window)Wizard.CurrentPage) == DialogResult.OK)
        {
          m_edFileName.EditValue = oFileDialog.FileName;
          // The chosen folder becomes the default for the next browse from this page.
          m_defaultPath = Path.GetDirectoryName(oFileDialog.FileName);
        }
      }
    }

    private void edFileName_DragDrop(object sender, DragEventArgs e)
    {
      if (e.Data.GetDataPresent(DataFormats.FileDrop))
      {
        // Only the first dropped path is used; any further dropped files are ignored.
        string[] fileDirs = (string[])e.Data.GetData(DataFormats.FileDrop);
        m_edFileName.EditValue = fileDirs[0];
      }
    }

    private void edFileName_DragEnter(object sender, DragEventArgs e)
    {
      // Only file drops get the Copy effect; anything else gets None, which keeps DragDrop from
      // firing for it.
      if (e.Data.GetDataPresent(DataFormats.FileDrop))
        e.Effect = DragDropEffects.Copy;
      else
        e.Effect = DragDropEffects.None;
    }

    /// <summary>
    /// The drop-down items and the edit value use the same formatter, so the list and the closed
    /// editor show identical text.
    /// </summary>
    private void cbEncoding_CustomItemDisplayText(object sender, DevExpress.XtraEditors.CustomItemDisplayTextEventArgs e)
    {
      e.DisplayText = GetEncodingDisplayText(e.Item);
    }

    private void cbEncoding_CustomDisplayText(object sender, DevExpress.XtraEditors.Controls.CustomDisplayTextEventArgs e)
    {
      e.DisplayText = GetEncodingDisplayText(e.Value);
    }

    /// <summary>
    /// Null gives null; otherwise the text is the display name plus the code page, such as "Unicode
    /// (UTF-8) - Codepage 65001".
    /// </summary>
    private string GetEncodingDisplayText(object encodingInfo)
    {
      if (encodingInfo != null)
      {
        var encoding = (System.Text.EncodingInfo)encodingInfo;
        return string.Format("{0} - Codepage {1}", encoding.DisplayName, encoding.CodePage);
      }

      return null;
    }

    /// <summary>
    /// The model's property names are matched as string literals, so they must stay in step with
    /// the names the model raises; any other property is ignored.
    /// </summary>
    private void Wizard_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
    {
      switch (e.PropertyName)
      {
        case "WarningVisible":
          m_lbWarning.Visible = m_model.WarningVisible;
          break;
        case "CommentVisible":
          // The comment label and its memo are always shown or hidden together.
          m_edComment.Visible = m_lbComment.Visible = m_model.CommentVisible;
          break;

        case "CanContinue":
          UpdateButtons();
          break;
        case "SqlFileNameVisible":
          // The SQL file name label and the zip separator above it are always shown or hidden
          // together.
          m_lbSqlFileName.Visible = m_lbZipInfo.Visible = m_model.SqlFileNameVisible;
          break;
      }
    }

    /// <summary>
    /// Connection tracking on the wizard is suspended while the manager reports true and resumed
    /// when it reports false; the cast requires a SytaTorWizard.
    /// </summary>
    private void cbConnection_ManagerShow(object sender, EventArgs<bool> e)
    {
      var wiz = (SytaTorWizard)m_model.GetWizard();
      if (e.Value)
        wiz.SuppressConnectionTracking();
      else
        wiz.ResumeConnectionTracking();
    }

    #endregion

    #region Private fields

    private ExecuteScriptModel m_model;
    /// <summary>
    /// Initial folder for the file dialog, seeded from the registry lookup or the application
    /// documents folder and updated after each accepted browse.
    /// </summary>
    private string m_defaultPath;
    private readonly ConnectionComboBox m_cbConnection;
    private readonly DatabaseComboBox m_cbDatabase;
    private readonly DButtonEdit m_edFileName;
    private readonly DComboBoxEdit m_cbEncoding;
    private readonly DSeparator m_lbZipInfo;
    private readonly DLabelControl m_lbSqlFileName;
    private readonly DLabelControl m_lbComment;
    private readonly DMemoEdit m_edComment;
    private readonly DLabelControl m_lbWarning;

    #endregion

  }
}
