using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Devart.Shell;
using Devart.Shell.Common;
using DevExpress.XtraEditors;

using Devart.Shell.Wizards;
using Devart.Shell.Controls;
using Devart.Shell.Common.Utils;
using Devart.SytaTor;
using Devart.SytaTor.Wizards;
using Devart.SytaTor.DbObjects;
using Devart.SytaTor.Compare;
using Devart.Common;

namespace Devart.SytaTor.Compare.Wizards
{
  /// <summary>
  /// A wizard page defining the synchronization features
  /// </summary>
  public partial class DatabaseSynchronizationOptionsPage<TComparisonObject> : WizardPage
    where TComparisonObject : class, IComparisonObject
  {
    /// <summary>
    /// Holds information about the descripton source controls
    /// </summary>
    protected struct DescriptionSource
    {
      /// <summary>
      /// Indicates the corresponding option name
      /// </summary>
      public string OptionName;

      /// <summary>
      /// Text to be displayed for this control.
      /// </summary>
      public string DescriptionText;
    }

    /// <summary>
    /// Constructs an instance of the  class
    /// </summary>
    public DatabaseSynchronizationOptionsPage(IWizard wizard)
      : base(wizard)
    {
      this.databaseSynchronizationWizard = (DatabaseSynchronizationWizard<TComparisonObject>)wizard;
      Tracer.WriteInfoLine("SynchronizationOptionsPage: Create.");

      InitializeComponents();
      InitializeText();
      defaultButtonsControl.OptionsId = OptionsId;
      optionsEditControl.EnableDefaultButtons = ServiceManager.Features.IsAvailable("ComparerOptions");
      options = new Dictionary<string, object>();
      options.Add("SynchronizationEditorFileName", null);
      options.Add("SynchronizeType", null);
      options.Add("OpenScriptInEditor", null);
      options.Add("RefreshAfterSynchronization", null);
      options.Add("SynchronizationFileName", null);
      InitializeSynchronizationOptions();
      pnBackup.ButtonEdit.Text = "Bro&wse...";
      pnBackup.ButtonEdit.Click += new EventHandler(pnBackup_ButtonClick);
    }

    /// <summary>
    /// Releases the unmanaged and optionally disposes the managed resources.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      if (disposing)
      {
        if (checkOptionTimer != null)
        {
          checkOptionTimer.Stop();
          checkOptionTimer = null;
        }
      }
      base.Dispose(disposing);
    }

    /// <summary>
    /// Determines that the database can be backed up
    /// </summary>
    protected virtual bool CanBackup
    {
      get
      {
        return true;
      }
    }

    /// <summary>
    /// Determines that the synchronization script can be executed as a single transaction
    /// </summary>
    protected virtual bool CanTransaction
    {
      get
      {
        return true;
      }
    }

    /// <summary>
    /// Determines that the synchronization options are displayed in the data grid
    /// </summary>
    protected virtual bool ShowInGrid
    {
      get
      {
        return false;
      }
    }

    /// <summary>
    /// An instance of the parent wizard
    /// </summary>
    protected DatabaseSynchronizationWizard<TComparisonObject> DatabaseSynchronizationWizard
    {
      get { return databaseSynchronizationWizard; }
    }

    /// <summary>
    /// Determines that you can select the synchronization that will be performed.
    /// </summary>
    protected virtual bool ShowSynchronizationDirection
    {
      get
      {
        return false;
      }
    }

    /// <summary>
    /// Determines the offset of the option grid, depending on the summary text
    /// </summary>
    protected virtual int VerticalOffset
    {
      get
      {
        return 0;
      }
    }

    /// <summary>
    /// A list of controls participating in description.
    /// </summary>
    protected List<KeyValuePair<Control, DescriptionSource>> OptionControls
    {
      get
      {
        return optionControls;
      }
    }

    /// <summary>
    /// Makes the options defaults description panel visible.
    /// </summary>
    protected virtual bool ShowDescription
    {
      get
      {
        return false;
      }
    }

    /// <summary>
    /// A list of options attached to the default button control
    /// Override in derived class to load and save defaults
    /// </summary>
    protected virtual Dictionary<string, IOptionGroup> OptionsForDefaultControl
    {
      get
      {
        return new Dictionary<string, IOptionGroup>
            {
                { OptionsId, ((ComparisonOptionsContainer)databaseSynchronizationWizard.Options).SynchronizationOptions }
            };
      }
    }

    #region Methods
    /// <summary>
    /// Called during the SaveState operation
    /// </summary>
    public override void SaveState()
    {
      Tracer.WriteInfoLine("SynchronizationOptionsPage: Save state.");
      base.SaveState();

      if (ShowInGrid)
      {
        foreach (KeyValuePair<string, object> option in options)
        {
          databaseSynchronizationWizard.Options.SetValue(option.Key, option.Value);
        }
      }
      else
      {
        string backupPathName = pnBackup.Path.Trim();
        if (pnBackup.Checked)
        {
          if (!ValidatePath(backupPathName))
          {
            throw new MessageException(DbErrorsRes.InvalidPath);
          }

          if (!string.IsNullOrEmpty(lastPath) && !IsAbsolutePath(ref backupPathName))
          {
            backupPathName = System.IO.Path.Combine(lastPath, backupPathName.TrimStart('\\', '/'));
          }
        }

        if (databaseSynchronizationWizard.Options.GetValue<SynchronizeType>("SynchronizeType") == SynchronizeType.Script &&
            string.IsNullOrEmpty(databaseSynchronizationWizard.Options.GetValue<string>("SynchronizationEditorFileName")))
        {
          databaseSynchronizationWizard.Options.SetValue(
            "SynchronizationEditorFileName",
            DatabaseSynchronizationOutputPage<TComparisonObject>.GenerateSynchronizationFileName(databaseSynchronizationWizard, SynchronizeType.Script, null)
            );
        }

        if (databaseSynchronizationWizard.Options.GetValue<SynchronizeType>("SynchronizeType") == SynchronizeType.SaveToDisk &&
            string.IsNullOrEmpty(databaseSynchronizationWizard.Options.GetValue<string>("SynchronizationFileName")))
        {
          databaseSynchronizationWizard.Options.SetValue(
            "SynchronizationFileName",
            DatabaseSynchronizationOutputPage<TComparisonObject>.GenerateSynchronizationFileName(databaseSynchronizationWizard, SynchronizeType.SaveToDisk, null)
            );
        }

        if (SytaTorUtils.GetOptionValue<bool>(databaseSynchronizationWizard.Options, "BackupDatabase", false) != pnBackup.Checked ||
            SytaTorUtils.GetOptionValue<string>(databaseSynchronizationWizard.Options, "BackupPathName", null) != backupPathName ||
            databaseSynchronizationWizard.Options.GetValue<bool>("ExecuteAsSingleTransaction") != chkExecuteAsSingleTransaction.Checked)
        {
          databaseSynchronizationWizard.Options.SetValue("BackupDatabase", pnBackup.Checked);
          if (databaseSynchronizationWizard.Options.IsOptionSupported("BackupPathName"))
          {
            databaseSynchronizationWizard.Options.SetValue("BackupPathName", backupPathName);
          }
          databaseSynchronizationWizard.Options.SetValue("ExecuteAsSingleTransaction", chkExecuteAsSingleTransaction.Checked);
          databaseSynchronizationWizard.ChangeSequence();
        }
      }
    }

    /// <summary>
    /// Raises the Load event and attaches the options to the default buttons control.
    /// </summary>
    protected override void OnLoad(EventArgs e)
    {
      base.OnLoad(e);
      defaultButtonsControl.AddOptions(OptionsForDefaultControl);
    }

    static bool IsAbsolutePath(ref string path)
    {
      if (path.Length >= 2)
      {
        if (path[0] == '\\' && path[1] == '\\')
        {
          return (path.Length >= 4) && !(path.IndexOfAny(new char[] { '\\', '/' }, 2) < 3);
        }
        else
        {
          return Char.IsLetter(path[0]) && path[1] == ':' && (path.Length >= 3) && ((path[2] == '\\') || (path[2] == '/'));
        }
      }

      return false;
    }

    /// <summary>
    /// Updates the appearance of the page
    /// </summary>
    protected virtual void UpdatePage()
    {
      if (!ShowInGrid)
      {
        pnBackup.Visible = CanBackup;
        chkExecuteAsSingleTransaction.Visible = CanTransaction;
      }
      gbDescription.Visible = ShowDescription;
    }

    /// <summary>
    /// Called by the wizard to load the current state
    /// </summary>
    /// <param name="reload">Determines that the wizard content needs to be reloaded.</param>
    protected override void LoadStateInternal(bool reload)
    {
      Tracer.WriteInfoLine("SynchronizationOptionsPage: Load state, reload = {0}.", reload);
      base.LoadStateInternal(reload);

      UpdatePage();
      if (ShowInGrid)
      {
        if (databaseSynchronizationWizard.Options != null)
        {
          ComparisonOptionsContainer optionsContainer = (ComparisonOptionsContainer)databaseSynchronizationWizard.Options;
          optionsEditControl.LoadOptionsGroup(optionsContainer.SynchronizationOptions, databaseSynchronizationWizard.OptionsContext);
          optionsEditControl.OptionsId = OptionsId;
          var keys = new string[options.Keys.Count];
          options.Keys.CopyTo(keys, 0);

          foreach (var key in keys)
          {
            options[key] = databaseSynchronizationWizard.Options.GetValue(key);
          }
        }
      }
      else
      {
        if (reload)
        {
          chkExecuteAsSingleTransaction.Checked = (bool)databaseSynchronizationWizard.Options.GetValue("ExecuteAsSingleTransaction");
        }
        if (CanBackup)
        {
          if (reload)
          {
            if (pnBackup.Enabled)
            {
              pnBackup.Checked = (bool)databaseSynchronizationWizard.Options.GetValue("BackupDatabase");
              pnBackup.Path = (string)databaseSynchronizationWizard.Options.GetValue("BackupPathName");
              string currentBackup = pnBackup.Path;
              InitBackupFolder();
              lastPath = pnBackup.Path;
              if (!string.IsNullOrEmpty(currentBackup))
              {
                pnBackup.Path = currentBackup;
              }
            }
            else
            {
              pnBackup.Checked = false;
            }
          }

          pnBackup.UpdateControlsState();
        }
      }
    }

    /// <summary>
    /// Validates whether a path to a backup file is valid
    /// </summary>
    private bool ValidatePath(string path)
    {
      foreach (char c in System.IO.Path.GetInvalidPathChars())
      {
        if (path.IndexOf(c) >= 0)
          return false;
      }

      return true;
    }

    /// <summary>
    /// Initializes controls and sets their visual properties.
    /// </summary>
    protected virtual void InitializeSynchronizationOptions()
    {
      if (ShowInGrid)
      {
        MakeOptionGridVisible();
      }
      else
      {
        MakeDescriptionOptionsVisible();
      }
    }

    /// <summary>
    /// Initializes the backup directory
    /// </summary>
    protected virtual void InitBackupFolder()
    {
    }

    /// <summary>
    /// Calls in response to the pnOptions resize.
    /// </summary>
    protected virtual void OnOptionsPanelResize(object sender, EventArgs e)
    {
      if (pnBackup != null)
      {
        int width = pnOptions.Width - 60;
        if (width > 600)
          width = 600;
        pnBackup.Width = width;
      }
    }

    /// <summary>
    /// Initializes components for the options grid presentation.
    /// </summary>
    void MakeOptionGridVisible()
    {
      pnOptionsContainer.Visible = false;
      optionsEditControl.Visible = true;
    }

    /// <summary>
    /// Initializes components for the description options presentation.
    /// </summary>
    private void MakeDescriptionOptionsVisible()
    {
      optionsEditControl.Visible = false;
      pnOptionsContainer.Visible = true;
      pnOptionsContainer.Dock = DockStyle.Fill;
      optionControls = new List<KeyValuePair<Control, DescriptionSource>>();
      AssignDescriptionFromOption(pnBackup.CheckEdit, "BackupDatabase");
      AssignDescriptionFromOption(chkExecuteAsSingleTransaction, "ExecuteAsSingleTransaction");
      AssignDescriptionFromText(pnBackup.TextEdit, CompareSR.SchemaSynchronizationOption_BackupPath);

      checkOptionTimer = new Timer();
      checkOptionTimer.Interval = 100;
      checkOptionTimer.Tick += new EventHandler(OnCheckOptionTimer);
      checkOptionTimer.Start();
    }

    /// <summary>
    /// Creates the page controls and lays them out.
    /// </summary>
    private void InitializeComponents()
    {
      lbOptionDescription = new LabelControl();
      gbDescription = new GroupControl();
      pnOptions = new FlowLayoutPanel();
      pnBackup = new BrowsePathControl();
      chkExecuteAsSingleTransaction = new CheckEdit();
      optionsEditControl = new OptionsEditControl();
      defaultButtonsControl = new DefaultButtonsControl();
      pnOptionsContainer = new TableLayoutPanel();

      ((System.ComponentModel.ISupportInitialize)(this.gbDescription)).BeginInit();
      this.gbDescription.SuspendLayout();
      this.pnOptions.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.chkExecuteAsSingleTransaction.Properties)).BeginInit();
      this.pnOptionsContainer.SuspendLayout();
      this.SuspendLayout();
      // 
      // lbOptionDescription
      // 
      this.lbOptionDescription.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Top;
      this.lbOptionDescription.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
      this.lbOptionDescription.AutoEllipsis = true;
      this.lbOptionDescription.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
      this.lbOptionDescription.Dock = System.Windows.Forms.DockStyle.Fill;
      this.lbOptionDescription.Enabled = false;
      this.lbOptionDescription.Location = new System.Drawing.Point(2, 21);
      this.lbOptionDescription.Name = "lbOptionDescription";
      this.lbOptionDescription.Padding = new System.Windows.Forms.Padding(4, 0, 4, 0);
      this.lbOptionDescription.Size = new System.Drawing.Size(573, 51);
      this.lbOptionDescription.TabIndex = 0;
      this.lbOptionDescription.Text = "Move the mouse cursor to the option to obtain its detailed description.";
      // 
      // gbDescription
      // 
      this.gbDescription.Controls.Add(this.lbOptionDescription);
      this.gbDescription.Dock = System.Windows.Forms.DockStyle.Fill;
      this.gbDescription.Location = new System.Drawing.Point(8, 416);
      this.gbDescription.Margin = new System.Windows.Forms.Padding(0, 8, 0, 8);
      this.gbDescription.Name = "gbDescription";
      this.gbDescription.Size = new System.Drawing.Size(577, 74);
      this.gbDescription.TabIndex = 0;
      this.gbDescription.Text = "Description";
      this.gbDescription.Visible = false;
      // 
      // pnOptions
      // 
      this.pnOptions.Anchor = (System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                  | System.Windows.Forms.AnchorStyles.Left)
                  | System.Windows.Forms.AnchorStyles.Right);
      this.pnOptions.Controls.Add(this.pnBackup);
      this.pnOptions.Controls.Add(this.chkExecuteAsSingleTransaction);
      this.pnOptions.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
      this.pnOptions.Location = new System.Drawing.Point(8, 8);
      this.pnOptions.Margin = new System.Windows.Forms.Padding(0);
      this.pnOptions.Name = "pnOptions";
      this.pnOptions.Padding = new System.Windows.Forms.Padding(22, 14, 0, 0);
      this.pnOptions.Size = new System.Drawing.Size(577, 400);
      this.pnOptions.TabIndex = 2;
      this.pnOptions.WrapContents = false;
      this.pnOptions.Resize += new System.EventHandler(this.OnOptionsPanelResize);
      // 
      // pnBackup
      // 
      this.pnBackup.Caption = "B&ackup the target database";
      this.pnBackup.Checked = false;
      this.pnBackup.Font = new System.Drawing.Font("Tahoma", 8.25F);
      this.pnBackup.Location = new System.Drawing.Point(22, 14);
      this.pnBackup.Margin = new System.Windows.Forms.Padding(0);
      this.pnBackup.Name = "pnBackup";
      this.pnBackup.Path = "";
      this.pnBackup.Size = new System.Drawing.Size(452, 46);
      this.pnBackup.TabIndex = 1;
      // 
      // chkExecuteAsSingleTransaction
      // 
      this.chkExecuteAsSingleTransaction.Location = new System.Drawing.Point(22, 68);
      this.chkExecuteAsSingleTransaction.Margin = new System.Windows.Forms.Padding(0, 8, 0, 0);
      this.chkExecuteAsSingleTransaction.Name = "chkExecuteAsSingleTransaction";
      this.chkExecuteAsSingleTransaction.Properties.AutoWidth = true;
      this.chkExecuteAsSingleTransaction.Properties.Caption = "&Use a single transaction";
      this.chkExecuteAsSingleTransaction.Size = new System.Drawing.Size(136, 19);
      this.chkExecuteAsSingleTransaction.TabIndex = 2;
      // 
      // optionsEditControl
      // 
      this.optionsEditControl.Dock = System.Windows.Forms.DockStyle.Fill;
      this.optionsEditControl.EnableDefaultButtons = false;
      this.optionsEditControl.FilterControl.Anchor = System.Windows.Forms.AnchorStyles.Left;
      this.optionsEditControl.HideSingleCategory = false;
      this.optionsEditControl.Location = new System.Drawing.Point(593, 0);
      this.optionsEditControl.Name = "optionsEditControl";
      this.optionsEditControl.OptionsId = null;
      this.optionsEditControl.Padding = new System.Windows.Forms.Padding(8, 8, 8, 8);
      this.optionsEditControl.ShowDefaultButtons = true;
      this.optionsEditControl.ShowDescription = true;
      this.optionsEditControl.Size = new System.Drawing.Size(590, 531);
      this.optionsEditControl.TabIndex = 2;
      this.optionsEditControl.ValueChanged += new EventHandler<Devart.Shell.Controls.OptionsEditGrid.SelectedItemChangedEventArgs>(OnValueChanged);
      this.optionsEditControl.VisibleButtons = Devart.Shell.Controls.OptionsEditControl.DefaultButtons.DescriptionButton | Devart.Shell.Controls.OptionsEditControl.DefaultButtons.PreviewButton | Devart.Shell.Controls.OptionsEditControl.DefaultButtons.SummaryButton;
      // 
      // defaultButtonsControl
      // 
      this.defaultButtonsControl.Dock = System.Windows.Forms.DockStyle.Fill;
      this.defaultButtonsControl.Location = new System.Drawing.Point(8, 498);
      this.defaultButtonsControl.Margin = new System.Windows.Forms.Padding(0);
      this.defaultButtonsControl.Name = "defaultButtonsControl";
      this.defaultButtonsControl.Size = new System.Drawing.Size(577, 25);
      this.defaultButtonsControl.TabIndex = 3;
      this.defaultButtonsControl.SaveDefaults += new EventHandler(defaultButtonsControl_SaveDefaults);
      this.defaultButtonsControl.LoadDefaults += new EventHandler(defaultButtonsControl_LoadDefaults);
      // 
      // pnOptionsContainer
      // 
      this.pnOptionsContainer.ColumnCount = 1;
      this.pnOptionsContainer.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
      this.pnOptionsContainer.Controls.Add(this.gbDescription, 0, 1);
      this.pnOptionsContainer.Controls.Add(this.defaultButtonsControl, 0, 2);
      this.pnOptionsContainer.Controls.Add(this.pnOptions, 0, 0);
      this.pnOptionsContainer.Dock = System.Windows.Forms.DockStyle.Left;
      this.pnOptionsContainer.Location = new System.Drawing.Point(0, 0);
      this.pnOptionsContainer.Margin = new System.Windows.Forms.Padding(0);
      this.pnOptionsContainer.Name = "pnOptionsContainer";
      this.pnOptionsContainer.Padding = new System.Windows.Forms.Padding(8, 8, 8, 8);
      this.pnOptionsContainer.RowCount = 3;
      this.pnOptionsContainer.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
      this.pnOptionsContainer.RowStyles.Add(new System.Windows.Forms.RowStyle());
      this.pnOptionsContainer.RowStyles.Add(new System.Windows.Forms.RowStyle());
      this.pnOptionsContainer.Size = new System.Drawing.Size(593, 531);
      this.pnOptionsContainer.TabIndex = 4;
      // 
      // DatabaseSynchronizationOptionsPage
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.optionsEditControl);
      this.Controls.Add(this.pnOptionsContainer);
      this.Location = new System.Drawing.Point(0, 0);
      this.Name = "DatabaseSynchronizationOptionsPage";
      this.Size = new System.Drawing.Size(1183, 531);
      ((System.ComponentModel.ISupportInitialize)(this.gbDescription)).EndInit();
      this.gbDescription.ResumeLayout(false);
      this.pnOptions.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.chkExecuteAsSingleTransaction.Properties)).EndInit();
      this.pnOptionsContainer.ResumeLayout(false);
      this.ResumeLayout(false);
    }

    /// <summary>
    /// Localizes all the fields with text
    /// </summary>
    private void InitializeText()
    {
      gbDescription.Text = CompareRes.DatabaseSynchronizationOptionsPage_gbDescription_Text;
      lbOptionDescription.Text = CompareRes.DatabaseSynchronizationOptionsPage_lbOptionDescription_Text;

      pnBackup.Caption = CompareRes.DatabaseSynchronizationOptionsPage_pnBackup_Caption;
      chkExecuteAsSingleTransaction.Properties.Caption = CompareRes.DatabaseSynchronizationOptionsPage_chkExecuteAsSingleTransaction_Properties_Caption;
    }
    #endregion

    #region Events
    /// <summary>
    /// Calls when the user want to load some options defaults
    /// </summary>
    /// <param name="sender">A source object for the event</param>
    /// <param name="e">Event arguments</param>
    void defaultButtonsControl_LoadDefaults(object sender, EventArgs e)
    {
      LoadStateInternal(true);
    }

    /// <summary>
    /// Calls when the user want to save some options defaults
    /// </summary>
    /// <param name="sender">A source object for the event</param>
    /// <param name="e">Event arguments</param>
    void defaultButtonsControl_SaveDefaults(object sender, EventArgs e)
    {
      SaveState();
    }

    /// <summary>
    /// Calls in response to the changes in the selection in the grid.
    /// </summary>
    void OnValueChanged(object sender, Devart.Shell.Controls.OptionsEditGrid.SelectedItemChangedEventArgs e)
    {
      if (e.IsOption && e.ID == "AffectedFileReadOnly")
      {
        UpdateButtons();
      }
      else if (e.IsOption)
      {
        OptionChanged(e.ID);
      }
    }

    /// <summary>
    /// Assigns information required to show option description when cursor hovers control
    /// </summary>
    /// <param name="control">A control to associate with message.</param>
    /// <param name="optionName">Option name within dataComparer.Options.SynchronizationOptions or dataComparer.Options.SchemaSynchronizationOptions</param>
    protected void AssignDescriptionFromOption(Control control, string optionName)
    {
      if (control == null)
      {
        throw new ArgumentNullException("control");
      }

      if (string.IsNullOrEmpty(optionName))
      {
        throw new ArgumentNullException("optionName");
      }

      optionControls.Add(
        new KeyValuePair<Control, DescriptionSource>(
          control,
          new DescriptionSource()
        {
          OptionName = optionName
        }
          )
        );
    }

    /// <summary>
    /// Assigns information required to show option description when cursor hovers control
    /// </summary>
    /// <param name="control">A control to associate with message.</param>
    /// <param name="text">Text to assign instead of option name</param>
    protected void AssignDescriptionFromText(Control control, string text)
    {
      if (control == null)
      {
        throw new ArgumentNullException("control");
      }

      if (string.IsNullOrEmpty(text))
      {
        throw new ArgumentNullException("text");
      }

      optionControls.Add(
        new KeyValuePair<Control, DescriptionSource>(
          control,
          new DescriptionSource()
          {
            DescriptionText = text
          }
          )
        );
    }

    /// <summary>
    /// Called when an option value changes.
    /// </summary>
    protected virtual void OptionChanged(string name)
    {
    }

    /// <summary>
    /// Call to browse backup destination file fname and retrieve new name
    /// </summary>
    protected virtual void OnBrowseBackupClick()
    {
      FileDialog backupDialog = new SaveFileDialog();

      FileUtils.DecomposePath(pnBackup.Path, out _, out string fname);
      backupDialog.FileName = fname;
      backupDialog.Filter = DbStringsRes.BinaryFileFilter;
      backupDialog.FilterIndex = 0;

      if (backupDialog.ShowDialog() == DialogResult.OK)
      {
        pnBackup.Path = backupDialog.FileName;
      }
    }

    /// <summary>
    /// Updates the control providing option description
    /// </summary>
    void UpdateOptionDescription()
    {
      DescriptionSource source = FindActiveDescription();

      string text = null;
      if (!string.IsNullOrEmpty(source.OptionName))
      {
        IOptionGroup options = databaseSynchronizationWizard.Options;
        text = GetDescription(((ComparisonOptionsContainer)options).SynchronizationOptions, source.OptionName);
        if (string.IsNullOrEmpty(text))
        {
          text = GetDescription(((ComparisonOptionsContainer)options).ComparisonOptions, source.OptionName);
        }
      }
      else
      {
        text = source.DescriptionText;
      }

      if (string.IsNullOrEmpty(text))
      {
        lbOptionDescription.Enabled = false;
        lbOptionDescription.Text = CompareRes.DatabaseSynchronizationOptionsPage_lbOptionDescription_Text;
      }
      else
      {
        lbOptionDescription.Enabled = true;
        lbOptionDescription.Text = text;
      }
    }

    /// <summary>
    /// Finds the control currently under mouse cursor
    /// </summary>
    /// <returns>Control under the cursor and a source it represents</returns>
    DescriptionSource FindActiveDescription()
    {
      Point mousePos = MousePosition;
      for (int i = 0; i < optionControls.Count; i++)
      {
        var entry = optionControls[i];
        Control ctrl = entry.Key;
        if (!ctrl.Visible || !ctrl.IsHandleCreated)
          continue;

        Point e = mousePos;
        UnsafeNativeMethods.ScreenToClient(ctrl.Handle, ref e);
        if (e.X >= 0 && e.Y >= 0 && e.X < ctrl.Width && e.Y < ctrl.Height)
        {
          return entry.Value;
        }
      }

      return new DescriptionSource();
    }

    /// <summary>
    /// Handles description messages automatically
    /// </summary>
    void OnCheckOptionTimer(object sender, EventArgs e)
    {
      Form form = FindForm();
      if (form == null || form.ContainsFocus)
      {
        UpdateOptionDescription();
      }
    }

    /// <summary>
    /// Handles the backup browse button click
    /// </summary>
    private void pnBackup_ButtonClick(object sender, EventArgs e)
    {
      OnBrowseBackupClick();
    }
    #endregion

    #region Data

    private LabelControl lbOptionDescription;

    /// <summary>
    /// Components panel that contains backup options of the synchronization wizard
    /// </summary>
    protected FlowLayoutPanel pnOptions;

    /// <summary>
    /// The Backup Database options panel instance
    /// </summary>
    protected BrowsePathControl pnBackup;

    /// <summary>
    /// Grid presenting the synchronization options
    /// </summary>
    protected OptionsEditControl optionsEditControl;

    /// <summary>
    /// Execute as single transaction checkbox
    /// </summary>
    protected CheckEdit chkExecuteAsSingleTransaction;

    /// <summary>
    /// Description group box
    /// </summary>
    protected GroupControl gbDescription;

    /// <summary>
    /// Default options
    /// </summary>
    protected DefaultButtonsControl defaultButtonsControl;

    List<KeyValuePair<Control, DescriptionSource>> optionControls;

    /// <summary>
    /// Timer used to monitor option description
    /// </summary>
    System.Windows.Forms.Timer checkOptionTimer;

    /// <summary>
    /// A reference to the wizard
    /// </summary>
    DatabaseSynchronizationWizard<TComparisonObject> databaseSynchronizationWizard;
    private string lastPath;
    private TableLayoutPanel pnOptionsContainer;
    private Dictionary<string, object> options;
    #endregion
  }

  ///<summary>
  /// Provides data for Checked event 
  ///</summary>
  public class CheckedEventArgs : EventArgs
  {
    bool checkState;
    public bool CheckState => checkState;

    public CheckedEventArgs(bool checkState)
    {
      this.checkState = checkState;
    }
  }
}
