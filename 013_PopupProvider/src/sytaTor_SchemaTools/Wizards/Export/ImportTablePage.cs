/*
 * Lets the user choose how tables are picked for import (all, existing, or a manually typed list)
 * and choose the source and target users, then copies those choices into an ImportWizard.
 * LoadStateInternal checks the radio button that matches the wizard's TableMode. Only on its first
 * call does it fill both user combos from the wizard's available users. All three radio buttons
 * share one handler, which reads the TableModes value stored in the sender's Tag into fTableMode;
 * SaveState later writes that value back.
 */
using System;
using Devart.Shell;
using Devart.Shell.Wizards;
using Devart.SytaTor;
using Devart.SytaTor.Oracle;
using Devart.SytaTor.DbObjects;
using DevExpress.XtraEditors.Controls;

namespace Devart.SytaTor.Wizards.Export
{
	public class ImportTablePage : WizardPage
	{
		#region Fields

		private System.ComponentModel.Container components = null;
		private DevExpress.XtraEditors.ImageComboBoxEdit cbToUser;
		private DevExpress.XtraEditors.ComboBoxEdit cbFromUser;
		private DevExpress.XtraEditors.GroupControl gbImportMethod;
		private DevExpress.XtraEditors.CheckEdit rbSelect;
		private DevExpress.XtraEditors.CheckEdit rbManual;
		private DevExpress.XtraEditors.CheckEdit rbAll;
		private DevExpress.XtraEditors.TextEdit edTables;
		private DevExpress.XtraEditors.LabelControl lbTableList;
		private DevExpress.XtraEditors.LabelControl lbFromUser;
		private DevExpress.XtraEditors.LabelControl lbToUser;
		/// <summary>
		/// Set on the first LoadStateInternal call so that the user combos are filled once and not
		/// again on each reload.
		/// </summary>
		private bool fIsInitialized;

		/// <summary>
		/// Current table mode, kept in step with the checked radio button by
		/// rbTableMode_CheckedChanged.
		/// </summary>
		private TableModes fTableMode;

		#endregion

		#region Constructors

		/// <summary>
		/// <para> Creates an instance of <see cref="ImportTablePage"/> class. </para>
		/// </summary>
		/// <param name="wizard">an object that implements the <see cref="Devart.Shell.IWizard"/> interface and that is the container of the page created.</param>
		/// <see cref="Devart.Shell.IWizard">IWizard Interface</see>
		public ImportTablePage(IWizard wizard) : base(wizard)
		{
			InitializeComponent();
			InitializeComponentI18N();
			
			// rbTableMode_CheckedChanged unboxes Tag as TableModes, so each button wired to that
			// handler needs its Tag set here.
			rbAll.Tag = TableModes.TableAll;
			rbManual.Tag = TableModes.TableManual;
			rbSelect.Tag = TableModes.TableSelect;
		}

		#endregion
		#region Destructor

		protected override void Dispose( bool disposing )
		{
			if( disposing && components != null )
				components.Dispose();
			base.Dispose( disposing );
		}
		#endregion

		#region Properties

		protected override bool CanContinue
		{
			get {
				// Only manual mode needs input: when neither All nor Existing is checked, the
				// table list must be non-empty.
				return this.rbAll.Checked || this.rbSelect.Checked ||
					!string.IsNullOrEmpty(edTables.Text); }
		}

		#endregion

		#region Methods
		#region Overrides

		protected override void LoadStateInternal(bool reload)
		{
			base.LoadStateInternal (reload);

			ImportWizard wizard = Wizard as ImportWizard;
			if(wizard == null)
				return;

			fTableMode = wizard.TableMode;

			// Checking a button here raises rbTableMode_CheckedChanged, which also enables or
			// disables the table list box to match the loaded mode. A mode with no case leaves the
			// buttons unchanged.
			switch (fTableMode)
			{
				case TableModes.TableAll:
					rbAll.Checked = true;
					break;
				case TableModes.TableManual:
					rbManual.Checked = true;
					break;
				case TableModes.TableSelect:
					rbSelect.Checked = true;
					break;
			}
			
			if (!fIsInitialized)
			{
				fIsInitialized = true;
				// Both combos start with a blank entry at index 0 that means no user; the target
				// item shows a space and carries an empty value.
				cbToUser.Properties.Items.Add(new ImageComboBoxItem(" ", string.Empty));
				cbFromUser.Properties.Items.Add(string.Empty);
				
				cbToUser.Properties.SmallImages = wizard.DbImages;

				foreach (string user in wizard.AvailableUsers)
				{
					// Users follow the blank entry in the same order in both combos, so an index
					// in one names the same user in the other; each target item shows image 0 from
					// DbImages.
					cbToUser.Properties.Items.Add(new ImageComboBoxItem(user, user, 0));
					cbFromUser.Properties.Items.Add(user);
				}
				if (wizard.Schema != null)
				{
					cbFromUser.SelectedItem = wizard.Schema.Name;
					// Relies on that shared order to select the schema's user in the target combo
					// as well.
					cbToUser.SelectedIndex = cbFromUser.SelectedIndex;
				}
			}
		}

		public override void SaveState()
		{
			ImportWizard wizard = (ImportWizard)Wizard;

			wizard.TableMode = fTableMode;

			// A table list is stored only in manual mode; in the other modes it is cleared, so
			// text left in the box is not passed on.
			if (fTableMode == TableModes.TableManual)
				wizard.TableList = edTables.Text;
			else
				wizard.TableList = string.Empty;

			// The source user is taken from the text, so a typed name also counts. The target user
			// is taken by index, where 0 is the blank entry and stores an empty string.
			if (cbFromUser.Text.Length > 0)
				wizard.FromUser = ImportWizard.FormUserName(cbFromUser.Text);
			else
				wizard.FromUser = string.Empty;

			if (cbToUser.SelectedIndex > 0)
				wizard.ToUser = ImportWizard.FormUserName(cbToUser.Text);
			else
				wizard.ToUser = string.Empty;
		}
		#endregion
		#endregion

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.cbToUser = new DevExpress.XtraEditors.ImageComboBoxEdit();
			this.cbFromUser = new DevExpress.XtraEditors.ComboBoxEdit();
			this.gbImportMethod = new DevExpress.XtraEditors.GroupControl();
			this.rbSelect = new DevExpress.XtraEditors.CheckEdit();
			this.rbManual = new DevExpress.XtraEditors.CheckEdit();
			this.rbAll = new DevExpress.XtraEditors.CheckEdit();
			this.edTables = new DevExpress.XtraEditors.TextEdit();
			this.lbTableList = new DevExpress.XtraEditors.LabelControl();
			this.lbFromUser = new DevExpress.XtraEditors.LabelControl();
			this.lbToUser = new DevExpress.XtraEditors.LabelControl();
			((System.ComponentModel.ISupportInitialize)(this.cbToUser.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.cbFromUser.Properties)).BeginInit();
			this.gbImportMethod.SuspendLayout();
			this.SuspendLayout();
			// 
			// cbToUser
			// 
			this.cbToUser.Enabled = true;
			this.cbToUser.Location = new System.Drawing.Point(168, 216);
			this.cbToUser.Name = "cbToUser";
			this.cbToUser.Size = new System.Drawing.Size(200, 22);
			this.cbToUser.TabIndex = 8;
			this.cbToUser.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
																												new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			// 
			// cbFromUser
			// 
			this.cbFromUser.Enabled = true;
			this.cbFromUser.Location = new System.Drawing.Point(168, 184);
			this.cbFromUser.Name = "cbFromUser";
			this.cbFromUser.Size = new System.Drawing.Size(200, 20);
			this.cbFromUser.TabIndex = 6;
			this.cbFromUser.Text = "";
			this.cbFromUser.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
																												 new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			// 
			// gbImportMethod
			// 
			this.gbImportMethod.Controls.AddRange(new System.Windows.Forms.Control[] {
																						  this.rbSelect,
																						  this.rbManual,
																						  this.rbAll});
			this.gbImportMethod.Location = new System.Drawing.Point(64, 16);
			this.gbImportMethod.Name = "gbImportMethod";
			this.gbImportMethod.Size = new System.Drawing.Size(304, 120);
			this.gbImportMethod.TabIndex = 0;
			this.gbImportMethod.TabStop = false;
			this.gbImportMethod.Text = "Import method";
			// 
			// rbSelect
			// 
			this.rbSelect.Properties.AutoWidth = true;
			this.rbSelect.Properties.RadioGroupIndex = 0;
			this.rbSelect.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
			this.rbSelect.Location = new System.Drawing.Point(16, 56);
			this.rbSelect.Name = "rbSelect";
			this.rbSelect.TabIndex = 1;
			this.rbSelect.Text = "&Existing tables";
			this.rbSelect.CheckedChanged += new System.EventHandler(rbTableMode_CheckedChanged);
			// 
			// rbManual
			// 
			this.rbManual.Properties.AutoWidth = true;
			this.rbManual.Properties.RadioGroupIndex = 0;
			this.rbManual.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
			this.rbManual.Location = new System.Drawing.Point(16, 88);
			this.rbManual.Name = "rbManual";
			this.rbManual.TabIndex = 2;
			this.rbManual.Text = "&Manually entered tables";
			this.rbManual.CheckedChanged += new System.EventHandler(rbTableMode_CheckedChanged);
			// 
			// rbAll
			// 
			this.rbAll.Properties.AutoWidth = true;
			this.rbAll.Properties.RadioGroupIndex = 0;
			this.rbAll.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
			this.rbAll.Location = new System.Drawing.Point(16, 24);
			this.rbAll.Name = "rbAll";
			this.rbAll.TabIndex = 0;
			this.rbAll.Text = "&All tables";
			this.rbAll.CheckedChanged += new System.EventHandler(rbTableMode_CheckedChanged);
			// 
			// edTables
			// 
			this.edTables.Enabled = false;
			this.edTables.Location = new System.Drawing.Point(168, 152);
			this.edTables.Name = "edTables";
			this.edTables.Size = new System.Drawing.Size(200, 20);
			this.edTables.TabIndex = 4;
			this.edTables.Text = "";
			this.edTables.TextChanged += new System.EventHandler(edTables_TextChanged);
			// 
			// lbTableList
			// 
			this.lbTableList.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
			this.lbTableList.Location = new System.Drawing.Point(64, 156);
			this.lbTableList.Name = "lbTableList";
			this.lbTableList.Size = new System.Drawing.Size(64, 16);
			this.lbTableList.TabIndex = 3;
			this.lbTableList.Text = "Table &list:";
			// 
			// lbFromUser
			// 
			this.lbFromUser.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
			this.lbFromUser.Location = new System.Drawing.Point(64, 188);
			this.lbFromUser.Name = "lbFromUser";
			this.lbFromUser.Size = new System.Drawing.Size(64, 16);
			this.lbFromUser.TabIndex = 5;
			this.lbFromUser.Text = "&From user:";
			// 
			// lbToUser
			// 
			this.lbToUser.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
			this.lbToUser.Location = new System.Drawing.Point(64, 220);
			this.lbToUser.Name = "lbToUser";
			this.lbToUser.Size = new System.Drawing.Size(64, 16);
			this.lbToUser.TabIndex = 7;
			this.lbToUser.Text = "&To user:";
			// 
			// ImportTablePage
			// 
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.lbToUser,
																		  this.lbFromUser,
																		  this.lbTableList,
																		  this.edTables,
																		  this.gbImportMethod,
																		  this.cbToUser,
																		  this.cbFromUser});
			this.Location = new System.Drawing.Point(0, 72);
			this.Name = "ImportTablePage";
			this.Size = new System.Drawing.Size(500, 270);
			((System.ComponentModel.ISupportInitialize)(this.cbFromUser.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.cbToUser.Properties)).EndInit();
			this.gbImportMethod.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		#region Events
		private void rbTableMode_CheckedChanged(object sender, System.EventArgs e)
		{
			DevExpress.XtraEditors.CheckEdit checkEdit = sender as DevExpress.XtraEditors.CheckEdit;
			// Both the button losing the check and the one gaining it raise this event; only the
			// newly checked one updates the mode.
			if (checkEdit == null || !checkEdit.Checked)
				return;

			fTableMode = (TableModes)checkEdit.Tag;

			// The table list can be edited only in manual mode.
			edTables.Enabled = rbManual.Checked;

			UpdateButtons();
		}

		private void edTables_TextChanged(object sender, System.EventArgs e)
		{
			// Checks CanContinue again each time the manual table list changes.
			UpdateButtons();
		}
		#endregion
		#region I18N

		private void InitializeComponentI18N()
		{
			gbImportMethod.Text = OracleWizardsRes.ImportTablePage_gbImportMethod_Text;
			rbSelect.Text = OracleWizardsRes.ImportTablePage_rbSelect_Text;
			rbManual.Text = OracleWizardsRes.ImportTablePage_rbManual_Text;
			rbAll.Text = OracleWizardsRes.ImportTablePage_rbAll_Text;
			lbTableList.Text = OracleWizardsRes.ImportTablePage_lbTableList_Text;
			lbFromUser.Text = OracleWizardsRes.ImportTablePage_lbFromUser_Text;
			lbToUser.Text = OracleWizardsRes.ImportTablePage_lbToUser_Text;
		}

		#endregion
	}
}
