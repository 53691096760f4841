using Devart.SytaTor;
using Devart.Shell.Controls;
namespace OptionsPages
{
	partial class GeneralOptionsControl
	{
		private DevExpress.XtraEditors.LabelControl titelLabel;
		private DevExpress.XtraEditors.CheckEdit chCkUpdates;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel;
		private System.ComponentModel.IContainer components = null;

		#region Component Designer generated code

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.titelLabel = new DevExpress.XtraEditors.LabelControl();
			this.chCkUpdates = new DevExpress.XtraEditors.CheckEdit();
			this.tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
			((System.ComponentModel.ISupportInitialize)(this.chCkUpdates)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.chCkUpdates.Properties)).BeginInit();
			this.tableLayoutPanel.SuspendLayout();
			this.SuspendLayout();
			// 
			// titelLabel
			// 
			this.titelLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.titelLabel.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.titelLabel.Appearance.Options.UseFont = true;
			this.titelLabel.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
			this.titelLabel.LineLocation = DevExpress.XtraEditors.LineLocation.Bottom;
			this.titelLabel.LineVisible = true;
			this.titelLabel.Location = new System.Drawing.Point(0, 0);
			this.titelLabel.Margin = new System.Windows.Forms.Padding(0, 0, 0, 8);
			this.titelLabel.Name = "titelLabel";
			this.titelLabel.Size = new System.Drawing.Size(408, 13);
			this.titelLabel.TabIndex = 0;
			this.titelLabel.Text = "InformationsPan";
			// 
			// chCkUpdates
			// 
			this.chCkUpdates.Location = new System.Drawing.Point(8, 21);
			this.chCkUpdates.Margin = new System.Windows.Forms.Padding(8, 0, 0, 8);
			this.chCkUpdates.Name = "chCkUpdates";
			this.chCkUpdates.Properties.AutoWidth = true;
			this.chCkUpdates.Properties.Caption = "Notify me when updates are available";
			this.chCkUpdates.Size = new System.Drawing.Size(209, 19);
			this.chCkUpdates.TabIndex = 1;
			this.chCkUpdates.Visible = false;
			// 
			// tableLayoutPanel
			// 
			this.tableLayoutPanel.ColumnCount = 1;
			this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tableLayoutPanel.Controls.Add(this.titelLabel, 0, 0);
			this.tableLayoutPanel.Controls.Add(this.chCkUpdates, 0, 1);
			this.tableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tableLayoutPanel.Location = new System.Drawing.Point(0, 0);
			this.tableLayoutPanel.Name = "tableLayoutPanel";
			this.tableLayoutPanel.RowCount = 6;
			this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanel.Size = new System.Drawing.Size(408, 292);
			this.tableLayoutPanel.TabIndex = 0;
	    // 
	    // OptionsCodeCompletionControl
	    // 
	    this.Controls.Add(this.tableLayoutPanel);
	    base.Name = "OptionsCodeCompletionControl";
	    ((System.ComponentModel.ISupportInitialize)(this.chCkUpdates.Properties)).EndInit();
	    ((System.ComponentModel.ISupportInitialize)(this.chCkUpdates)).EndInit();
	    this.tableLayoutPanel.ResumeLayout(false);
	    this.tableLayoutPanel.PerformLayout();
	    base.ResumeLayout(false);
		}

		#endregion

		private void InitializeLanguage()
		{
			this.titelLabel.Text = CommonServicesRes.EnvGeneralOptions_lbSettingsPan_Text;
			this.chCkUpdates.Properties.Caption = CommonServicesRes.EnvGeneralOptions_chkCheckUpdatesOnStartup_Properties_Caption;

		}
	}
}
