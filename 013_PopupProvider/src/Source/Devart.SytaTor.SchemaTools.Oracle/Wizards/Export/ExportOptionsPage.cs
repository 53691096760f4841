/*
 * Drives one export wizard page whose eight check boxes pick the Parameters flags handed to the
 * wizard. The constructor tags each box with its flag. LoadStateInternal then enables or disables
 * boxes by the wizard's mode and clears any disabled box. SaveState ORs together the flags of the
 * enabled, checked boxes and writes them to the wizard's ExportParameters. Both state methods
 * return early unless the wizard is a UtilityExportWizard.
 */
namespace Devart.SytaTor.Wizards.Export
{
    using Devart.SytaTor.Oracle;
    using Devart.Shell.Wizards;
    using DevExpress.XtraEditors;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    public class ExportOptionsPage : WizardPage
    {
        private CheckEdit chkDirect;
        private CheckEdit chkConsistent;
        private CheckEdit chkCompress;
        private CheckEdit chkGrants;
        private CheckEdit chkTriggers;
        private CheckEdit chkRows;
        private CheckEdit chkConstraints;
        private CheckEdit chkIndexes;
        private Label lbTopPan;
        private Label lbBottomPan;
        private LabelControl lbAdditional;
        private LabelControl lbSettings;
        private Container components;

        public ExportOptionsPage(Devart.Shell.IWizard wizard) : base(wizard)
        {
            InitializeComponent();
            // Runs after InitializeComponent, so the resource strings replace the captions set
            // there.
            LocalizeComponent();
            // SaveState casts each Tag back to Parameters, so every CheckEdit on the page needs a
            // flag here.
            chkCompress.Tag = Parameters.Compress;
            chkConsistent.Tag = Parameters.Consistent;
            chkConstraints.Tag = Parameters.Constraints;
            chkDirect.Tag = Parameters.Direct;
            chkGrants.Tag = Parameters.Grants;
            chkIndexes.Tag = Parameters.Indexes;
            chkRows.Tag = Parameters.Rows;
            chkTriggers.Tag = Parameters.Triggers;
            lbTopPan.Height = lbBottomPan.Height = 2;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        protected override void LoadStateInternal(bool reload)
        {
            base.LoadStateInternal(reload);

            Devart.SytaTor.SchemaTools.Oracle.UtilityExportWizard wizard = base.Wizard as Devart.SytaTor.SchemaTools.Oracle.UtilityExportWizard;
            if (wizard == null)
                return;

            // Tablespace mode disables Rows, Indexes, Compress, Consistent and Direct, leaving
            // only Grants, Triggers and Constraints usable.
            bool is_tablespace = wizard.Mode == Modes.Tablespace;

            chkRows.Enabled = chkIndexes.Enabled = !is_tablespace;
            chkCompress.Enabled = chkConsistent.Enabled = !is_tablespace;

            // In Table mode Direct is allowed only without where options; for example, one entry
            // in WhereOptions disables it.
            if (wizard.Mode == Modes.Table)
                chkDirect.Enabled = wizard.WhereOptions.Length == 0;
            else if (wizard.Mode == Modes.Tablespace)
                chkDirect.Enabled = false;
            else
                chkDirect.Enabled = true;

            // Walks Controls rather than the fields, so every CheckEdit on the page is covered and
            // the labels fail the type test. A disabled box is unchecked so that it does not
            // appear selected while SaveState ignores it.
            for (int i = 0; i < Controls.Count; i++)
            {
                if (Controls[i] is CheckEdit)
                {
                    if (Controls[i].Enabled == false)
                        ((CheckEdit)Controls[i]).Checked = false;
                }
            }
        }

        public override void SaveState()
        {
            base.SaveState();

            Devart.SytaTor.SchemaTools.Oracle.UtilityExportWizard wizard = base.Wizard as Devart.SytaTor.SchemaTools.Oracle.UtilityExportWizard;
            if (wizard == null)
                return;

            // Starting from None means the wizard gets None when nothing is both enabled and
            // checked. For example, in Tablespace mode with Grants and Triggers checked, the
            // result is Grants | Triggers.
            Parameters ps = Parameters.None;
            for (int i = 0; i < Controls.Count; i++)
            {
                if (Controls[i] is CheckEdit && Controls[i].Enabled && ((CheckEdit)Controls[i]).Checked)
                    ps |= (Parameters)Controls[i].Tag;
            }
            wizard.ExportParameters = ps;
        }

        /// <summary>
        /// Grants, Triggers, Rows, Constraints, Indexes and Compress start checked, while Direct
        /// and Consistent start unchecked.
        /// </summary>
        private void InitializeComponent()
        {
            this.chkDirect = new CheckEdit();
            this.chkConsistent = new CheckEdit();
            this.chkCompress = new CheckEdit();
            this.chkGrants = new CheckEdit();
            this.chkTriggers = new CheckEdit();
            this.chkRows = new CheckEdit();
            this.chkConstraints = new CheckEdit();
            this.chkIndexes = new CheckEdit();
            this.lbAdditional = new LabelControl();
            this.lbTopPan = new Label();
            this.lbSettings = new LabelControl();
            this.lbBottomPan = new Label();
            base.SuspendLayout();
            this.chkDirect.Location = new Point(0x38, 0xc0);
            this.chkDirect.Name = "chkDirect";
            this.chkDirect.Size = new Size(0x68, 0x12);
            this.chkDirect.TabIndex = 7;
            this.chkConsistent.Location = new Point(160, 160);
            this.chkConsistent.Name = "chkConsistent";
            this.chkConsistent.Size = new Size(0x80, 0x12);
            this.chkConsistent.TabIndex = 6;
            this.chkCompress.Checked = true;
            this.chkCompress.CheckState = CheckState.Checked;
            this.chkCompress.Location = new Point(0x38, 160);
            this.chkCompress.Name = "chkCompress";
            this.chkCompress.Size = new Size(0x68, 0x12);
            this.chkCompress.TabIndex = 5;
            this.chkGrants.Checked = true;
            this.chkGrants.CheckState = CheckState.Checked;
            this.chkGrants.Location = new Point(160, 0x58);
            this.chkGrants.Name = "chkGrants";
            this.chkGrants.Size = new Size(0x70, 0x12);
            this.chkGrants.TabIndex = 4;
            this.chkTriggers.Checked = true;
            this.chkTriggers.CheckState = CheckState.Checked;
            this.chkTriggers.Location = new Point(0x38, 0x58);
            this.chkTriggers.Name = "chkTriggers";
            this.chkTriggers.Size = new Size(0x68, 0x12);
            this.chkTriggers.TabIndex = 3;
            this.chkRows.Checked = true;
            this.chkRows.CheckState = CheckState.Checked;
            this.chkRows.Location = new Point(0x38, 0x38);
            this.chkRows.Name = "chkRows";
            this.chkRows.Size = new Size(0x68, 0x12);
            this.chkRows.TabIndex = 0;
            this.chkConstraints.Checked = true;
            this.chkConstraints.CheckState = CheckState.Checked;
            this.chkConstraints.Location = new Point(160, 0x38);
            this.chkConstraints.Name = "chkConstraints";
            this.chkConstraints.Size = new Size(0x70, 0x12);
            this.chkConstraints.TabIndex = 1;
            this.chkIndexes.Checked = true;
            this.chkIndexes.CheckState = CheckState.Checked;
            this.chkIndexes.Location = new Point(0x110, 0x38);
            this.chkIndexes.Name = "chkIndexes";
            this.chkIndexes.Size = new Size(0x60, 0x12);
            this.chkIndexes.TabIndex = 2;
            this.lbAdditional.AutoSize = true;
            this.lbAdditional.Location = new Point(40, 0x18);
            this.lbAdditional.Name = "lbAdditional";
            this.lbAdditional.Size = new Size(0xb1, 0x11);
            this.lbAdditional.TabIndex = 0x1d;
            this.lbTopPan.BorderStyle = BorderStyle.Fixed3D;
            this.lbTopPan.FlatStyle = FlatStyle.System;
            this.lbTopPan.Location = new Point(0xb8, 0x20);
            this.lbTopPan.Name = "lbTopPan";
            this.lbTopPan.Size = new Size(0x108, 2);
            this.lbTopPan.TabIndex = 30;
            this.lbSettings.AutoSize = true;
            this.lbSettings.Location = new Point(40, 0x80);
            this.lbSettings.Name = "lbSettings";
            this.lbSettings.Size = new Size(0x37, 0x11);
            this.lbSettings.TabIndex = 0x1f;
            this.lbBottomPan.BorderStyle = BorderStyle.Fixed3D;
            this.lbBottomPan.FlatStyle = FlatStyle.System;
            this.lbBottomPan.Location = new Point(0x58, 0x86);
            this.lbBottomPan.Name = "lbBottomPan";
            this.lbBottomPan.Size = new Size(360, 2);
            this.lbBottomPan.TabIndex = 0x20;
            base.Controls.AddRange(new Control[] { this.lbSettings, this.lbAdditional, this.chkGrants, this.chkTriggers, this.chkRows, this.chkConstraints, this.chkIndexes, this.chkDirect, this.chkConsistent, this.chkCompress, this.lbTopPan, this.lbBottomPan });
            this.Location = new Point(0, 0x48);
            this.Name = "ExportOptionsPage";
            this.Size = new Size(500, 270);
            base.ResumeLayout(false);
            this.chkDirect.Text = "&Direct";
            this.chkConsistent.Text = "Con&sistent";
            this.chkCompress.Text = "Com&press";
            this.chkGrants.Text = "&Grants";
            this.chkTriggers.Text = "&Triggers";
            this.chkRows.Text = "Table &rows";
            this.chkConstraints.Text = "C&onstraints";
            this.chkIndexes.Text = "&Indexes";
            this.lbAdditional.Text = "Additional objects to export";
            this.lbSettings.Text = "Settings";
        }

        private void LocalizeComponent()
        {
            chkDirect.Text = OracleWizardsRes.ExportOptionsPage_chkDirect_Text;
            chkConsistent.Text = OracleWizardsRes.ExportOptionsPage_chkConsistent_Text;
            chkCompress.Text = OracleWizardsRes.ExportOptionsPage_chkCompress_Text;
            chkGrants.Text = OracleWizardsRes.ExportOptionsPage_chkGrants_Text;
            chkTriggers.Text = OracleWizardsRes.ExportOptionsPage_chkTriggers_Text;
            chkRows.Text = OracleWizardsRes.ExportOptionsPage_chkRows_Text;
            chkConstraints.Text = OracleWizardsRes.ExportOptionsPage_chkConstraints_Text;
            chkIndexes.Text = OracleWizardsRes.ExportOptionsPage_chkIndexes_Text;
            lbAdditional.Text = OracleWizardsRes.ExportOptionsPage_lbAdditional_Text;
            lbSettings.Text = OracleWizardsRes.ExportOptionsPage_lbSettings_Text;
        }
    }
}
