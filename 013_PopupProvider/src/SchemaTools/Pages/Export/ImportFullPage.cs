/*
 * Wizard page for a full import where the user picks the target user and the incremental import
 * mode, and both choices are handed to the owning ImportWizard. LoadStateInternal fills the user
 * combo once from the wizard's user list, and SaveState writes NewSchema and Increment back. A
 * CheckedChanged handler keeps the combo enabled only while the Specify radio is checked. The two
 * radio groups are kept apart by RadioGroupIndex: 1 for the target user and 2 for the increment
 * mode.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Devart.SytaTor.DbObjects.Oracle;
using Devart.SytaTor.Oracle;
using Devart.Shell.Wizards;
using DevExpress.XtraEditors;

namespace Devart.SytaTor.Wizards.Export
{
    public class ImportFullPage : WizardPage
    {
        private System.ComponentModel.Container components;
        private DevExpress.XtraEditors.LabelControl lbImportUser;
        private DevExpress.XtraEditors.ImageComboBoxEdit cbToUser;
        private System.Windows.Forms.Panel pnToUser;
        private DevExpress.XtraEditors.CheckEdit rbSpecify;
        private DevExpress.XtraEditors.CheckEdit rbOriginal;
        private DevExpress.XtraEditors.LabelControl lbIncrementalImport;
        private System.Windows.Forms.Panel pnIncrementalImport;
        private DevExpress.XtraEditors.CheckEdit rbNone;
        private DevExpress.XtraEditors.CheckEdit rbRestore;
        private DevExpress.XtraEditors.CheckEdit rbSystem;
        private System.Windows.Forms.Label lbTopPan;
        private System.Windows.Forms.Label lbBottomPan;
        /// <summary>
        /// Guards LoadStateInternal so the combo items are added only on the first load, since
        /// later reloads would otherwise append the users again.
        /// </summary>
        private bool bUserLoaded;

        #region Dispose

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                    components.Dispose();
            }
            base.Dispose( disposing );
        }

        #endregion Dispose

        #region Constructor

        /// <summary>
        /// InitializeComponent sets literal captions and AssignTexts then replaces them with
        /// resource strings. rbOriginal gets its caption only here, because neither of those
        /// methods sets it.
        /// </summary>
        public ImportFullPage(Shell.IWizard wizard) : base(wizard)
        {
            InitializeComponent();
            AssignTexts();
            this.rbOriginal.Text = OracleSR.ImpFullCurrent;
        }

        #endregion Constructor

        protected override void LoadStateInternal(bool reload)
        {
            base.LoadStateInternal (reload);
            if (this.bUserLoaded)
                return;
            // The flag is set before the wizard cast, so if Wizard is not an ImportWizard the list
            // stays empty on every later load as well.
            this.bUserLoaded = true;
            ImportWizard wiz = this.Wizard as ImportWizard;

            if (wiz == null)
                return;
            this.cbToUser.Properties.SmallImages = wiz.DbImages;
            int n = 0;
            for (int i = 0; i < wiz.AvailableUsers.Count; i++)
            {
                string sUser = (string)wiz.AvailableUsers[i];
                // Each item uses the user name as both its value and its caption, with image index
                // 0 from the wizard's DbImages.
                this.cbToUser.Properties.Items.Add( new DevExpress.XtraEditors.Controls.ImageComboBoxItem( sUser, sUser, 0 ) );
                // If several names match the schema, the last match wins. If none match, n stays 0
                // and the first user is selected.
                if (sUser == wiz.Schema.Name)
                    n = i;
            }
            this.cbToUser.SelectedIndex = n;
        }

        public override void SaveState()
        {
            base.SaveState ();
            ImportWizard wiz = this.Wizard as ImportWizard;
            if (wiz == null)
            {
                return;
            }

            // An empty NewSchema stands for importing into the original user, and a chosen name
            // goes through ImportWizard.FormUserName first. Specify checked with nothing selected
            // also yields an empty string.
            if (!rbOriginal.Checked && this.cbToUser.SelectedItem != null)
                wiz.NewSchema = ImportWizard.FormUserName(this.cbToUser.SelectedItem.ToString());
            else
                wiz.NewSchema = string.Empty;
            // Any state other than None or System, including no radio checked, falls through to
            // Restore.
            if (this.rbNone.Checked)
                wiz.Increment = IncrementType.None;
            else if (this.rbSystem.Checked)
                wiz.Increment = IncrementType.System;
            else
                wiz.Increment = IncrementType.Restore;
        }

        #region Initializing

        private void InitializeComponent()
        {
            this.lbImportUser = new DevExpress.XtraEditors.LabelControl();
            this.cbToUser = new DevExpress.XtraEditors.ImageComboBoxEdit();
            this.pnToUser = new System.Windows.Forms.Panel();
            this.rbSpecify = new DevExpress.XtraEditors.CheckEdit();
            this.rbOriginal = new DevExpress.XtraEditors.CheckEdit();
            this.lbIncrementalImport = new DevExpress.XtraEditors.LabelControl();
            this.pnIncrementalImport = new System.Windows.Forms.Panel();
            this.rbRestore = new DevExpress.XtraEditors.CheckEdit();
            this.rbSystem = new DevExpress.XtraEditors.CheckEdit();
            this.rbNone = new DevExpress.XtraEditors.CheckEdit();
            this.lbTopPan = new System.Windows.Forms.Label();
            this.lbBottomPan = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.cbToUser.Properties)).BeginInit();
            this.pnToUser.SuspendLayout();
            this.pnIncrementalImport.SuspendLayout();
            this.SuspendLayout();
            // 
            // lbImportUser
            // 
            this.lbImportUser.AutoSize = true;
            this.lbImportUser.Location = new System.Drawing.Point(40, 32);
            this.lbImportUser.Name = "lbImportUser";
            this.lbImportUser.TabIndex = 0;
            // 
            // cbToUser
            // 
            this.cbToUser.Location = new System.Drawing.Point(216, 88);
            this.cbToUser.Name = "cbToUser";
            this.cbToUser.Size = new System.Drawing.Size(230, 22);
            this.cbToUser.TabIndex = 1;
            this.cbToUser.Enabled = false;
            this.cbToUser.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
                                                                                                             new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            // 
            // pnToUser
            // 
            this.pnToUser.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                                                   this.rbSpecify,
                                                                                   this.rbOriginal});
            this.pnToUser.Location = new System.Drawing.Point(96, 48);
            this.pnToUser.Name = "pnToUser";
            this.pnToUser.Size = new System.Drawing.Size(120, 72);
            this.pnToUser.TabIndex = 0;

            this.rbSpecify.Location = new System.Drawing.Point( 4, 40 );
            this.rbSpecify.Name = "rbSpecify";
            this.rbSpecify.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.rbSpecify.Properties.RadioGroupIndex = 1;
            this.rbSpecify.Size = new System.Drawing.Size( 115, 24 );
            this.rbSpecify.TabIndex = 1;
            this.rbSpecify.CheckedChanged += new EventHandler(this.rbSpecify_CheckedChanged);

            this.rbOriginal.Checked = true;
            this.rbOriginal.Location = new System.Drawing.Point( 4, 8 );
            this.rbOriginal.Name = "rbOriginal";
            this.rbOriginal.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.rbOriginal.Properties.RadioGroupIndex = 1;
            this.rbOriginal.Size = new System.Drawing.Size( 115, 24 );
            this.rbOriginal.TabIndex = 0;
            this.rbOriginal.TabStop = true;
            // 
            // lbIncrementalImport
            // 
            this.lbIncrementalImport.AutoSize = true;
            this.lbIncrementalImport.Location = new System.Drawing.Point(40, 136);
            this.lbIncrementalImport.Name = "lbIncrementalImport";
            this.lbIncrementalImport.TabIndex = 5;
            // 
            // pnIncrementalImport
            // 
            this.pnIncrementalImport.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                                                              this.rbRestore,
                                                                                              this.rbSystem,
                                                                                              this.rbNone});
            this.pnIncrementalImport.Location = new System.Drawing.Point(96, 160);
            this.pnIncrementalImport.Name = "pnIncrementalImport";
            this.pnIncrementalImport.Size = new System.Drawing.Size(120, 80);
            this.pnIncrementalImport.TabIndex = 2;

            this.rbRestore.Location = new System.Drawing.Point(4, 56);
            this.rbRestore.Name = "rbRestore";
            this.rbRestore.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.rbRestore.Properties.RadioGroupIndex = 2;
            this.rbRestore.Size = new System.Drawing.Size(115, 16);
            this.rbRestore.TabIndex = 2;

            this.rbSystem.Location = new System.Drawing.Point( 4, 32 );
            this.rbSystem.Name = "rbSystem";
            this.rbSystem.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.rbSystem.Properties.RadioGroupIndex = 2;
            this.rbSystem.Size = new System.Drawing.Size( 115, 16 );
            this.rbSystem.TabIndex = 1;

            this.rbNone.Checked = true;
            this.rbNone.Location = new System.Drawing.Point( 4, 8 );
            this.rbNone.Name = "rbNone";
            this.rbNone.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.rbNone.Properties.RadioGroupIndex = 2;
            this.rbNone.Size = new System.Drawing.Size( 115, 16 );
            this.rbNone.TabIndex = 0;
            this.rbNone.TabStop = true;
            // 
            // lbTopPan
            // 
            this.lbTopPan.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lbTopPan.Location = new System.Drawing.Point(128, 40);
            this.lbTopPan.Name = "lbTopPan";
            this.lbTopPan.Size = new System.Drawing.Size(328, 2);
            this.lbTopPan.TabIndex = 7;
            // 
            // lbBottomPan
            // 
            this.lbBottomPan.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lbBottomPan.Location = new System.Drawing.Point(136, 144);
            this.lbBottomPan.Name = "lbBottomPan";
            this.lbBottomPan.Size = new System.Drawing.Size(320, 2);
            this.lbBottomPan.TabIndex = 8;
            //
            // ImportFullPage Page
            //
            this.Controls.AddRange(new System.Windows.Forms.Control[] {
                this.lbIncrementalImport, this.lbImportUser, this.lbBottomPan, this.lbTopPan, this.pnIncrementalImport,
                this.pnToUser, this.cbToUser});
            this.Location = new System.Drawing.Point( 0, 72 );
            this.Name = "ImportFullPage";
            this.Size = new System.Drawing.Size(500, 270);
            ((System.ComponentModel.ISupportInitialize)(this.cbToUser.Properties)).EndInit();
            this.pnToUser.ResumeLayout(false);
            this.pnIncrementalImport.ResumeLayout(false);
            this.ResumeLayout(false);
            this.lbImportUser.Text = "User to import to:";
            this.rbSpecify.Text = "S&pecify...";
            this.lbIncrementalImport.Text = "Incremental import";
            this.rbRestore.Text = "&Restore";
            this.rbSystem.Text = "&System";
            this.rbNone.Text = "Non&e";
        }

        private void AssignTexts()
        {
            this.lbImportUser.Text = OracleWizardsRes.ImportFullPage_lbImportUser_Text;
            this.rbSpecify.Text = OracleWizardsRes.ImportFullPage_rbSpecify_Text;
            this.lbIncrementalImport.Text = OracleWizardsRes.ImportFullPage_lbIncrementalImport_Text;
            this.rbRestore.Text = OracleWizardsRes.ImportFullPage_rbRestore_Text;
            this.rbSystem.Text = OracleWizardsRes.ImportFullPage_rbSystem_Text;
            this.rbNone.Text = OracleWizardsRes.ImportFullPage_rbNone_Text;
        }

        #endregion Initializing

        #region Handlers

        private void rbSpecify_CheckedChanged(object sender, EventArgs e)
        {
            // Fires on both check and uncheck, so selecting Original disables the combo again. The
            // combo also starts out disabled in InitializeComponent.
            this.cbToUser.Enabled = rbSpecify.Checked;
        }

        #endregion Handlers
    }
}
