/*
 * Chooses Table, User, Full or Tablespace mode for either the import wizard or the export wizard,
 * which are told apart by the wizard's name. Each radio-style CheckEdit carries its Modes value in
 * Tag. rb_CheckedChanged stores the newly checked value in _currentMode and shows a matching
 * description. LoadStateInternal disables modes that the connection or wizard settings do not
 * permit and falls back to Table. SaveState writes _currentMode to whichever wizard type hosts the
 * page.
 */
namespace Devart.SytaTor.Wizards.Export
{
  using System;
  using System.Windows.Forms;
  using Devart.Shell.Wizards;
  using Devart.Shell;
  using Devart.SytaTor.Oracle;
  using Devart.SytaTor;
  using Devart.Data.Oracle;

  /// <summary>
  /// Summary description for ModePage.
  /// </summary>
  public class ModePage : WizardPage
  {
    private System.ComponentModel.Container components = null;
    private System.Windows.Forms.Panel pnMode;
    private DevExpress.XtraEditors.CheckEdit rbSpace;
    private DevExpress.XtraEditors.CheckEdit rbFull;
    private DevExpress.XtraEditors.CheckEdit rbUser;
    private DevExpress.XtraEditors.CheckEdit rbTable;
    private DevExpress.XtraEditors.LabelControl lbMode;
    private System.Windows.Forms.Label lbBottomPan;
    private bool isInited = false;
    /// <summary>
    /// Any wizard not named "UtilityExportWizard" is cast to ImportWizard elsewhere in this class.
    /// </summary>
    private bool isExport = true;
    /// <summary>
    /// Matches rbTable, which the constructor checks.
    /// </summary>
    private Modes _currentMode = Modes.Table;

    public ModePage(IWizard wizard)
      : base(wizard)
    {
      InitializeComponent();
      SetResources();

      isExport = wizard.Name == "UtilityExportWizard";

      rbTable.Tag = Modes.Table;
      rbUser.Tag = Modes.User;
      rbFull.Tag = Modes.Full;
      rbSpace.Tag = Modes.Tablespace;

      // Checking rbTable after the Tags are set raises rb_CheckedChanged, which sets _currentMode
      // and the description text.
      this.rbTable.Checked = true;

      if (this.isExport)
      {
        // In export mode the Full label gets a SysDbaOnly suffix.
        this.rbFull.Text += " " + OracleSR.SysDbaOnly;
      }
    }
    #region Methods

    protected override void Dispose(bool disposing)
    {
      if (disposing)
      {
        if (components != null)
        {
          components.Dispose();
        }
      }

      base.Dispose(disposing);
    }

    protected override void LoadStateInternal(bool reload)
    {
      base.LoadStateInternal(reload);

      if (!isExport)
      {
        // Re-evaluated on every visit: import allows Tablespace only with no index file and a
        // connection mode other than Default.
        rbSpace.Enabled = ((ImportWizard)this.Wizard).IndexFile == string.Empty && ((ImportWizard)this.Wizard).ConnectionMode != OracleConnectMode.Default.ToString();
      }

      // A disabled Tablespace choice falls back to Table, so SaveState never reports it.
      if (!rbSpace.Enabled && rbSpace.Checked)
      {
        rbTable.Checked = true;
      }

      if (isInited)
        return;

      isInited = true;

      if (this.isExport)
      {
        // Export with the Default connect mode disables both Tablespace and Full, checked once on
        // the first visit.
        if (((Devart.SytaTor.SchemaTools.Oracle.UtilityExportWizard)this.Wizard).ConnectMode == OracleConnectMode.Default.ToString())
        {
          this.rbSpace.Enabled = this.rbFull.Enabled = false;
        }
      }
      
    }

    public override void SaveState()
    {
      base.SaveState();

      if (this.isExport)
      {
        ((Devart.SytaTor.SchemaTools.Oracle.UtilityExportWizard)this.Wizard).Mode = _currentMode;
      }
      else
      {
        ((ImportWizard)this.Wizard).Mode = _currentMode;
      }
    }

    #endregion

    #region Controls

    private void InitializeComponent()
    {
      this.lbMode = new DevExpress.XtraEditors.LabelControl();
      this.lbBottomPan = new System.Windows.Forms.Label();
      this.pnMode = new System.Windows.Forms.Panel();
      this.rbSpace = new DevExpress.XtraEditors.CheckEdit();
      this.rbFull = new DevExpress.XtraEditors.CheckEdit();
      this.rbUser = new DevExpress.XtraEditors.CheckEdit();
      this.rbTable = new DevExpress.XtraEditors.CheckEdit();
      this.pnMode.SuspendLayout();
      this.SuspendLayout();
      // 
      // lbMode
      // 
      this.lbMode.AutoSize = false;
      this.lbMode.Location = new System.Drawing.Point(40, 200);
      this.lbMode.Name = "lbMode";
      this.lbMode.Size = new System.Drawing.Size(424, 100);
      this.lbMode.TabIndex = 12;
      // 
      // lbBottomPan
      // 
      this.lbBottomPan.FlatStyle = System.Windows.Forms.FlatStyle.System;
      this.lbBottomPan.BackColor = System.Drawing.SystemColors.Control;
      this.lbBottomPan.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
      this.lbBottomPan.Location = new System.Drawing.Point(40, 176);
      this.lbBottomPan.Name = "lbBottomPan";
      this.lbBottomPan.Size = new System.Drawing.Size(424, 2);
      this.lbBottomPan.TabIndex = 13;
      this.lbBottomPan.Text = "";
      // 
      // pnMode
      // 
      this.pnMode.Controls.AddRange(new System.Windows.Forms.Control[] {
                                        this.rbSpace,
                                        this.rbFull,
                                        this.rbUser,
                                        this.rbTable});
      this.pnMode.Location = new System.Drawing.Point(40, 24);
      this.pnMode.Name = "pnMode";
      this.pnMode.Size = new System.Drawing.Size(400, 144);
      this.pnMode.TabIndex = 0;
      // 
      // rbSpace
      // 
      this.rbSpace.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
      this.rbSpace.Properties.RadioGroupIndex = 0;
      this.rbSpace.Location = new System.Drawing.Point(16, 108);
      this.rbSpace.Name = "rbSpace";
      this.rbSpace.Size = new System.Drawing.Size(400, 24);
      this.rbSpace.TabIndex = 15;
      this.rbSpace.CheckedChanged += new System.EventHandler(this.rb_CheckedChanged);
      // 
      // rbFull
      // 
      this.rbFull.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
      this.rbFull.Properties.RadioGroupIndex = 0;
      this.rbFull.Location = new System.Drawing.Point(16, 76);
      this.rbFull.Name = "rbFull";
      this.rbFull.Size = new System.Drawing.Size(400, 24);
      this.rbFull.TabIndex = 14;
      this.rbFull.CheckedChanged += new System.EventHandler(this.rb_CheckedChanged);
      // 
      // rbUser
      // 
      this.rbUser.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
      this.rbUser.Properties.RadioGroupIndex = 0;
      this.rbUser.Checked = true;
      this.rbUser.Location = new System.Drawing.Point(16, 44);
      this.rbUser.Name = "rbUser";
      this.rbUser.Size = new System.Drawing.Size(162, 24);
      this.rbUser.TabIndex = 13;
      this.rbUser.TabStop = true;
      this.rbUser.CheckedChanged += new System.EventHandler(this.rb_CheckedChanged);
      // 
      // rbTable
      // 
      this.rbTable.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
      this.rbTable.Properties.RadioGroupIndex = 0;
      this.rbTable.Location = new System.Drawing.Point(16, 12);
      this.rbTable.Name = "rbTable";
      this.rbTable.Size = new System.Drawing.Size(162, 24);
      this.rbTable.TabIndex = 12;
      this.rbTable.CheckedChanged += new System.EventHandler(this.rb_CheckedChanged);
      // 
      // ModePage
      // 
      this.Controls.AddRange(new System.Windows.Forms.Control[] {
                                  this.pnMode,
                                  this.lbBottomPan,
                                  this.lbMode});
      this.Location = new System.Drawing.Point(0, 72);
      this.Name = "ModePage";
      this.Size = new System.Drawing.Size(500, 270);
      this.pnMode.ResumeLayout(false);
      this.ResumeLayout(false);
      this.rbSpace.Text = "Table&space (SYSDBA only)";
      this.rbFull.Text = "&Full";
      this.rbUser.Text = "&User";
      this.rbTable.Text = "&Table";

    }

    #endregion

    #region Resources

    private void SetResources()
    {
      this.rbSpace.Text = OracleWizardsRes.ModePage_rbSpace_Text;
      this.rbFull.Text = OracleWizardsRes.ModePage_rbFull_Text;
      this.rbUser.Text = OracleWizardsRes.ModePage_rbUser_Text;
      this.rbTable.Text = OracleWizardsRes.ModePage_rbTable_Text;
    }

    #endregion

    #region Event handler

    private void rb_CheckedChanged(object sender, EventArgs e)
    {
      DevExpress.XtraEditors.CheckEdit sndr = (DevExpress.XtraEditors.CheckEdit)sender;

      // The handler also fires for the button being unchecked; only the newly checked one updates
      // the mode.
      if (!sndr.Checked)
        return;

      _currentMode = (Modes)sndr.Tag;

      switch (_currentMode)
      {
        case Modes.Table:
          lbMode.Text = this.isExport ? OracleSR.ExpModeTable : OracleSR.ImpModeTable;
          break;
        case Modes.User:
          lbMode.Text = this.isExport ? OracleSR.ExpModeUser : OracleSR.ImpModeUser;
          break;
        case Modes.Full:
          lbMode.Text = this.isExport ? OracleSR.ExpModeFull : OracleSR.ImpModeFull;
          break;
        case Modes.Tablespace:
          lbMode.Text = this.isExport ? OracleSR.ExpModeSpace : OracleSR.ImpModeSpace;
          break;
      }
    }

    #endregion
  }
}
