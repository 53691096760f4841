/*
 * Wizard page that turns a set of check boxes into a Parameters flag combination for the
 * ImportWizard. The constructor tags each CheckEdit with its flag, and SaveState ORs together the
 * tags of the checked boxes and stores the result in wiz.Options. LoadStateInternal locks the
 * Ignore option on while the wizard is in table-select mode. Six of the eight boxes start checked.
 */
using System.ComponentModel;
using System.Windows.Forms;
using Devart.SytaTor.DbObjects;
using Devart.SytaTor.Oracle;
using Devart.Shell.Wizards;

namespace Devart.SytaTor.Wizards.Export
{
    public class ImportOptionsPage : WizardPage
    {
        private Container components;
        private Shell.Controls.LineControl lbTopPan;
        private System.Windows.Forms.Label lbSettings;
        private Shell.Controls.LineControl lbBottomPan;
        private System.Windows.Forms.Label lbAdditionalObjects;
        private DevExpress.XtraEditors.CheckEdit chkGrants;
        private DevExpress.XtraEditors.CheckEdit chkRows;
        private DevExpress.XtraEditors.CheckEdit chkConstraints;
        private DevExpress.XtraEditors.CheckEdit chkIndexes;
        private DevExpress.XtraEditors.CheckEdit chkReuse;
        private DevExpress.XtraEditors.CheckEdit chkIgnore;
        private DevExpress.XtraEditors.CheckEdit chkShow;
        private DevExpress.XtraEditors.CheckEdit chkCommit;

        public ImportOptionsPage(Shell.IWizard wizard) : base(wizard)
        {
            InitializeComponent();
            AssignTexts();

            // SaveState casts the Tag of every CheckEdit on the page to Parameters, so each
            // CheckEdit placed directly on the page needs a flag assigned here.
            chkGrants.Tag = Parameters.Grants;
            chkRows.Tag = Parameters.Rows;
            chkConstraints.Tag = Parameters.Constraints;
            chkIndexes.Tag = Parameters.Indexes;
            chkReuse.Tag = Parameters.Reuse;
            chkIgnore.Tag = Parameters.Ignore;
            chkShow.Tag = Parameters.Show;
            chkCommit.Tag = Parameters.Commit;

            this.lbTopPan.Height = this.lbBottomPan.Height = 2;
        }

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

        protected override void LoadStateInternal(bool reload)
        {
            base.LoadStateInternal (reload);
            ImportWizard wiz = this.Wizard as ImportWizard;
            if (wiz == null)
            {
                return;
            }

            // In TableSelect mode Ignore is forced on and disabled. Switching away re-enables the
            // box but leaves it checked until the user clears it.
            if (wiz.TableMode == TableModes.TableSelect)
            {
                this.chkIgnore.Checked = true;
                this.chkIgnore.Enabled = false;
            }
            else
                this.chkIgnore.Enabled = true;
        }

        public override void SaveState()
        {
            base.SaveState ();
            ImportWizard wiz = this.Wizard as ImportWizard;
            if (wiz == null)
            {
                return;
            }

            // Starting from None, each checked box ORs in its flag. For example, with only Rows
            // and Grants checked the result is Rows | Grants, and with nothing checked it stays
            // None.
            Parameters param = Parameters.None;
            // Only direct children of the page are scanned. All eight boxes are added straight to
            // this page's Controls rather than to a panel, which is why each one is found.
            for (int i = 0; i < Controls.Count; i++)
            {
                if (Controls[i] is DevExpress.XtraEditors.CheckEdit && ((DevExpress.XtraEditors.CheckEdit)(Controls[i])).Checked)
                    param |= (Parameters)Controls[i].Tag;
            }
            wiz.Options = param;
        }

        #region Initializing

        private void InitializeComponent()
        {
            this.lbTopPan = new Devart.Shell.Controls.LineControl();
            this.lbSettings = new System.Windows.Forms.Label();
            this.lbBottomPan = new Devart.Shell.Controls.LineControl();
            this.lbAdditionalObjects = new System.Windows.Forms.Label();
            this.chkGrants = new DevExpress.XtraEditors.CheckEdit();
            this.chkRows = new DevExpress.XtraEditors.CheckEdit();
            this.chkConstraints = new DevExpress.XtraEditors.CheckEdit();
            this.chkIndexes = new DevExpress.XtraEditors.CheckEdit();
            this.chkShow = new DevExpress.XtraEditors.CheckEdit();
            this.chkCommit = new DevExpress.XtraEditors.CheckEdit();
            this.chkReuse = new DevExpress.XtraEditors.CheckEdit();
            this.chkIgnore = new DevExpress.XtraEditors.CheckEdit();
            this.SuspendLayout();
            // 
            // lbTopPan
            // 
            this.lbTopPan.Location = new System.Drawing.Point(88, 134);
            this.lbTopPan.Name = "lbTopPan";
            this.lbTopPan.Size = new System.Drawing.Size(360, 2);
            this.lbTopPan.TabIndex = 8;
            // 
            // lbSettings
            // 
            this.lbSettings.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lbSettings.Location = new System.Drawing.Point(40, 128);
            this.lbSettings.Name = "lbSettings";
            this.lbSettings.Size = new System.Drawing.Size(56, 16);
            this.lbSettings.TabIndex = 9;
            // 
            // lbBottomPan
            // 
            this.lbBottomPan.Location = new System.Drawing.Point(184, 32);
            this.lbBottomPan.Name = "lbBottomPan";
            this.lbBottomPan.Size = new System.Drawing.Size(264, 2);
            this.lbBottomPan.TabIndex = 10;
            // 
            // lbAdditionalObjects
            // 
            this.lbAdditionalObjects.AutoSize = true;
            this.lbAdditionalObjects.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lbAdditionalObjects.Location = new System.Drawing.Point(40, 24);
            this.lbAdditionalObjects.Name = "lbAdditionalObjects";
            this.lbAdditionalObjects.Size = new System.Drawing.Size(144, 16);
            this.lbAdditionalObjects.TabIndex = 41;
            // 
            // chkGrants
            //
            this.chkGrants.Properties.AutoWidth = true;
            this.chkGrants.Checked = true;
            this.chkGrants.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkGrants.Location = new System.Drawing.Point(240, 88);
            this.chkGrants.Name = "chkGrants";
            this.chkGrants.TabIndex = 3;
            // 
            // chkRows
            // 
            this.chkRows.Properties.AutoWidth = true;
            this.chkRows.Checked = true;
            this.chkRows.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkRows.Location = new System.Drawing.Point(56, 56);
            this.chkRows.Name = "chkRows";
            this.chkRows.TabIndex = 0;
            // 
            // chkConstraints
            //
            this.chkConstraints.Properties.AutoWidth = true;
            this.chkConstraints.Checked = true;
            this.chkConstraints.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkConstraints.Location = new System.Drawing.Point(240, 56);
            this.chkConstraints.Name = "chkConstraints";
            this.chkConstraints.TabIndex = 1;
            // 
            // chkIndexes
            // 
            this.chkIndexes.Properties.AutoWidth = true;
            this.chkIndexes.Checked = true;
            this.chkIndexes.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkIndexes.Location = new System.Drawing.Point(56, 88);
            this.chkIndexes.Name = "chkIndexes";
            this.chkIndexes.TabIndex = 2;
            // 
            // chkShow
            // 
            this.chkShow.Properties.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.chkShow.Location = new System.Drawing.Point(240, 192);
            this.chkShow.Name = "chkShow";
            this.chkShow.Size = new System.Drawing.Size(176, 32);
            this.chkShow.TabIndex = 7;
            // 
            // chkCommit
            // 
            this.chkCommit.Properties.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.chkCommit.Location = new System.Drawing.Point(240, 160);
            this.chkCommit.Name = "chkCommit";
            this.chkCommit.Size = new System.Drawing.Size(192, 32);
            this.chkCommit.TabIndex = 5;
            // 
            // chkReuse
            // 
            this.chkReuse.Properties.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.chkReuse.Checked = true;
            this.chkReuse.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkReuse.Location = new System.Drawing.Point(56, 160);
            this.chkReuse.Name = "chkReuse";
            this.chkReuse.Size = new System.Drawing.Size(176, 32);
            this.chkReuse.TabIndex = 4;
            // 
            // chkIgnore
            // 
            this.chkIgnore.Properties.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.chkIgnore.Checked = true;
            this.chkIgnore.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkIgnore.Location = new System.Drawing.Point(56, 192);
            this.chkIgnore.Name = "chkIgnore";
            this.chkIgnore.Size = new System.Drawing.Size(176, 32);
            this.chkIgnore.TabIndex = 6;
            // 
            // ImportOptionsPage
            // 
            this.Controls.AddRange(new System.Windows.Forms.Control[] {
                this.lbSettings, this.lbAdditionalObjects, this.lbTopPan, this.lbBottomPan,
                this.chkGrants, this.chkIgnore, this.chkRows, this.chkConstraints, this.chkIndexes, this.chkShow, 
                this.chkCommit, this.chkReuse});
            this.Location = new System.Drawing.Point(0, 72);
            this.Name = "ImportOptionsPage";
            this.Size = new System.Drawing.Size(500, 270);
            this.ResumeLayout(false);
            this.lbSettings.Text = "Settings";
            this.lbAdditionalObjects.Text = "Additional objects to import";
            this.chkGrants.Text = "&Grants";
            this.chkRows.Text = "Table data &rows";
            this.chkConstraints.Text = "&Constraints";
            this.chkIndexes.Text = "&Table indexes";
            this.chkShow.Text = "&Only show the file contents";
            this.chkCommit.Text = "Co&mmit after each array insert";
            this.chkReuse.Text = "Reuse existing data &files";
            this.chkIgnore.Text = "Ignore creation &errors";
        }

        /// <summary>
        /// Runs after InitializeComponent and replaces its literal captions with resource strings,
        /// so the literals there only matter in the designer.
        /// </summary>
        private void AssignTexts()
        {
            this.lbSettings.Text = OracleWizardsRes.ImportOptionsPage_lbSettings_Text;
            this.lbAdditionalObjects.Text = OracleWizardsRes.ImportOptionsPage_lbAdditionalObjects_Text;
            this.chkGrants.Text = OracleWizardsRes.ImportOptionsPage_chkGrants_Text;
            this.chkRows.Text = OracleWizardsRes.ImportOptionsPage_chkRows_Text;
            this.chkConstraints.Text = OracleWizardsRes.ImportOptionsPage_chkConstraints_Text;
            this.chkIndexes.Text = OracleWizardsRes.ImportOptionsPage_chkIndexes_Text;
            this.chkShow.Text = OracleWizardsRes.ImportOptionsPage_chkShow_Text;
            this.chkCommit.Text = OracleWizardsRes.ImportOptionsPage_chkCommit_Text;
            this.chkReuse.Text = OracleWizardsRes.ImportOptionsPage_chkReuse_Text;
            this.chkIgnore.Text = OracleWizardsRes.ImportOptionsPage_chkIgnore_Text;
        }
        
        #endregion Initializing
    }
}
