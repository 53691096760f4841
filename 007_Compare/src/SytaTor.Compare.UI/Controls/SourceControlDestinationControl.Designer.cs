using Devart.SytaTor.Compare;
using DevExpress.XtraEditors;
using Devart.Shell.Controls;
using Devart.Shell.UI.XtraEditors;

namespace Devart.SytaTor.Controls
{
    partial class SourceControlDestinationControl
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.TableLayoutPanel tlpVersionControlDestination;
        private ImageComboBoxWithActiveItem versionControlSelector;
        private LabelControl lbRevision;
        private LabelControl lbRepository;
        private ComboBoxWithActiveItem cbRevision;
        private LabelControl lbServerVersion;
        private LabelControl lbDefaultCollation;
        protected DComboBoxEdit cbServerVersion;
        protected DComboBoxEdit cbDefaultCollation;
        protected DevExpress.XtraEditors.CheckEdit chkUseAnotherProps;

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.tlpVersionControlDestination = new System.Windows.Forms.TableLayoutPanel();
            this.lbRevision = new DevExpress.XtraEditors.LabelControl();
            this.lbRepository = new DevExpress.XtraEditors.LabelControl();
            this.cbRevision = new ComboBoxWithActiveItem();
            this.lbServerVersion = new DevExpress.XtraEditors.LabelControl();
            this.cbServerVersion = new DComboBoxEdit();
            this.lbDefaultCollation = new DevExpress.XtraEditors.LabelControl();
            this.cbDefaultCollation = new DComboBoxEdit();
            this.chkUseAnotherProps = new DevExpress.XtraEditors.CheckEdit();
            this.tlpVersionControlDestination.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.versionControlSelector.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbRevision.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbServerVersion.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbDefaultCollation.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkUseAnotherProps.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // tlpVersionControlDestination
            // 
            this.tlpVersionControlDestination.ColumnCount = 1;
            this.tlpVersionControlDestination.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpVersionControlDestination.Controls.Add(this.versionControlSelector, 0, 1);
            this.tlpVersionControlDestination.Controls.Add(this.lbRevision, 0, 2);
            this.tlpVersionControlDestination.Controls.Add(this.lbRepository, 0, 0);
            this.tlpVersionControlDestination.Controls.Add(this.cbRevision, 0, 3);
            this.tlpVersionControlDestination.Controls.Add(this.lbServerVersion, 0, 4);
            this.tlpVersionControlDestination.Controls.Add(this.cbServerVersion, 0, 5);
            this.tlpVersionControlDestination.Controls.Add(this.lbDefaultCollation, 0, 6);
            this.tlpVersionControlDestination.Controls.Add(this.cbDefaultCollation, 0, 7);
            this.tlpVersionControlDestination.Controls.Add(this.chkUseAnotherProps, 0, 8);
            this.tlpVersionControlDestination.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpVersionControlDestination.Location = new System.Drawing.Point(0, 0);
            this.tlpVersionControlDestination.Margin = new System.Windows.Forms.Padding(0);
            this.tlpVersionControlDestination.Name = "tlpVersionControlDestination";
            this.tlpVersionControlDestination.RowCount = 9;
            this.tlpVersionControlDestination.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpVersionControlDestination.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpVersionControlDestination.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpVersionControlDestination.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpVersionControlDestination.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpVersionControlDestination.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpVersionControlDestination.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpVersionControlDestination.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpVersionControlDestination.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpVersionControlDestination.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpVersionControlDestination.Size = new System.Drawing.Size(417, 262);
            this.tlpVersionControlDestination.TabIndex = 0;
            // 
            // versionControlSelector
            // 
            this.versionControlSelector.CanBeEmpty = false;
            this.versionControlSelector.Dock = System.Windows.Forms.DockStyle.Top;

            this.versionControlSelector.ForceRefresh = true;
            this.versionControlSelector.Initialized = false;
            this.versionControlSelector.Location = new System.Drawing.Point(0, 17);
            this.versionControlSelector.Margin = new System.Windows.Forms.Padding(0, 0, 0, 8);
            this.versionControlSelector.Name = "versionControlSelector";
            this.versionControlSelector.ObjectsGetter = null;
            this.versionControlSelector.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo),
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Delete),
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.versionControlSelector.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            this.versionControlSelector.Properties.Initialized = false;
            this.versionControlSelector.Properties.ShowToolTipForTrimmedText = DevExpress.Utils.DefaultBoolean.True;
            this.versionControlSelector.Size = new System.Drawing.Size(417, 20);
            this.versionControlSelector.TabIndex = 1;
            this.versionControlSelector.UseBinding = true;
            // 
            // lbRevision
            // 
            this.lbRevision.Location = new System.Drawing.Point(0, 45);
            this.lbRevision.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
            this.lbRevision.Name = "lbRevision";
            this.lbRevision.Size = new System.Drawing.Size(44, 13);
            this.lbRevision.TabIndex = 2;
            this.lbRevision.Text = "Re&vision:";
            // 
            // lbRepository
            // 
            this.lbRepository.Location = new System.Drawing.Point(0, 0);
            this.lbRepository.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
            this.lbRepository.Name = "lbRepository";
            this.lbRepository.Size = new System.Drawing.Size(56, 13);
            this.lbRepository.TabIndex = 0;
            this.lbRepository.Text = "&Repository:";
            // 
            // cbRevision
            // 
            this.cbRevision.CanBeEmpty = false;
            this.cbRevision.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cbRevision.Enabled = false;
            this.cbRevision.ForceRefresh = true;
            this.cbRevision.Initialized = false;
            this.cbRevision.Location = new System.Drawing.Point(0, 62);
            this.cbRevision.Margin = new System.Windows.Forms.Padding(0, 0, 0, 8);
            this.cbRevision.Name = "cbRevision";
            this.cbRevision.ObjectsGetter = null;
            this.cbRevision.Properties.ActiveItem = null;
            this.cbRevision.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cbRevision.Properties.Initialized = false;
            this.cbRevision.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            this.cbRevision.Size = new System.Drawing.Size(417, 20);
            this.cbRevision.TabIndex = 3;
            this.cbRevision.ActiveItemPressed += cbRevision_ActiveItemPressed;
            this.cbRevision.SelectedIndexChanged += new System.EventHandler(this.revisionComboEdit_SelectedIndexChanged);
            this.cbRevision.Validated += new System.EventHandler(this.revisionComboEdit_Validated);
            // 
            // lbServerVersion
            // 
            this.lbServerVersion.Location = new System.Drawing.Point(0, 90);
            this.lbServerVersion.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
            this.lbServerVersion.Name = "lbServerVersion";
            this.lbServerVersion.Size = new System.Drawing.Size(74, 13);
            this.lbServerVersion.TabIndex = 4;
            this.lbServerVersion.Text = "&Server version:";
            // 
            // cbServerVersion
            // 
            this.cbServerVersion.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cbServerVersion.Location = new System.Drawing.Point(0, 107);
            this.cbServerVersion.Name = "cbServerVersion";
            this.cbServerVersion.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cbServerVersion.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            this.cbServerVersion.Size = new System.Drawing.Size(417, 20);
            this.cbServerVersion.TabIndex = 5;
            this.cbServerVersion.SelectedIndexChanged += new System.EventHandler(this.serverVersionComboEdit_EditValueChanged);
            // 
            // lbDefaultCollation
            // 
            this.lbDefaultCollation.Location = new System.Drawing.Point(0, 135);
            this.lbDefaultCollation.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
            this.lbDefaultCollation.Name = "lbDefaultCollation";
            this.lbDefaultCollation.Size = new System.Drawing.Size(81, 13);
            this.lbDefaultCollation.TabIndex = 6;
            this.lbDefaultCollation.Text = "Default &collation:";
            // 
            // cbDefaultCollation
            // 
            this.cbDefaultCollation.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cbDefaultCollation.Location = new System.Drawing.Point(0, 156);
            this.cbDefaultCollation.Name = "cbDefaultCollation";
            this.cbDefaultCollation.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cbDefaultCollation.Properties.PopupSizeable = true;
            this.cbDefaultCollation.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            this.cbDefaultCollation.Size = new System.Drawing.Size(417, 20);
            this.cbDefaultCollation.TabIndex = 7;
            this.cbDefaultCollation.SelectedIndexChanged += new System.EventHandler(this.defaultCollationComboEdit_EditValueChanged);
            // 
            // chkUseAnotherProps
            // 
            this.chkUseAnotherProps.Location = new System.Drawing.Point(0, 184);
            this.chkUseAnotherProps.Margin = new System.Windows.Forms.Padding(0, 8, 0, 0);
            this.chkUseAnotherProps.Name = "chkUseAnotherProps";
            this.chkUseAnotherProps.Properties.AutoWidth = true;
            this.chkUseAnotherProps.Properties.Caption = "&Use database properties";
            this.chkUseAnotherProps.Size = new System.Drawing.Size(140, 19);
            this.chkUseAnotherProps.TabIndex = 8;
            // 
            // SourceControlDestinationControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Controls.Add(this.tlpVersionControlDestination);
            this.Name = "SourceControlDestinationControl";
            this.Size = new System.Drawing.Size(417, 262);
            this.tlpVersionControlDestination.ResumeLayout(false);
            this.tlpVersionControlDestination.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.versionControlSelector.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbRevision.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbServerVersion.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbDefaultCollation.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkUseAnotherProps.Properties)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        #region localization

        private void InitializeLocalization()
        {
            // lbRevision
            this.lbRevision.Text = global::Devart.SytaTor.CompareRes.SourceControlDestinationControl_lbRevision_Text;

            // lbRepository
            this.lbRepository.Text = global::Devart.SytaTor.CompareRes.SourceControlDestinationControl_lbRepository_Text;

            // lbServerVersion
            this.lbServerVersion.Text = global::Devart.SytaTor.CompareRes.SourceControlDestinationControl_lbServerVersion_Text;

            // lbDefaultCollation
            this.lbDefaultCollation.Text = global::Devart.SytaTor.CompareRes.SourceControlDestinationControl_lbDefaultCollation_Text;

            // chkUseAnotherProps
            this.chkUseAnotherProps.Properties.Caption = global::Devart.SytaTor.CompareRes.SourceControlDestinationControl_chkUseAnotherProps_Properties_Caption;
        }

        #endregion
    }
}
