namespace Devart.SytaTor.DataGeneration.Oracle.Views
{
	partial class IntervalDistributionView
	{
		private System.ComponentModel.IContainer components = null;
		private DevExpress.XtraEditors.GroupControl gcDistribution;
		private System.Windows.Forms.TableLayoutPanel tlpDistribution;
		private DevExpress.XtraEditors.CheckEdit rbRandom;
		private DevExpress.XtraEditors.CheckEdit rbSeed;
		private DevExpress.XtraEditors.CheckEdit rbSequental;
		private DevExpress.XtraEditors.SpinEdit seSeed;
		private DevExpress.XtraEditors.LabelControl lbIncrementBy;
		private System.Windows.Forms.TableLayoutPanel tlpSequental;
		private DevExpress.XtraEditors.LabelControl lbYear;
		private DevExpress.XtraEditors.SpinEdit seSequentalYear;
		private DevExpress.XtraEditors.LabelControl lbMonthSequental;
		private DevExpress.XtraEditors.SpinEdit seSequentalMonth;

		private void InitializeComponent()
		{
			this.gcDistribution = new DevExpress.XtraEditors.GroupControl();
			this.tlpDistribution = new System.Windows.Forms.TableLayoutPanel();
			this.rbRandom = new DevExpress.XtraEditors.CheckEdit();
			this.rbSeed = new DevExpress.XtraEditors.CheckEdit();
			this.rbSequental = new DevExpress.XtraEditors.CheckEdit();
			this.seSeed = new DevExpress.XtraEditors.SpinEdit();
			this.lbIncrementBy = new DevExpress.XtraEditors.LabelControl();
			this.tlpSequental = new System.Windows.Forms.TableLayoutPanel();
			this.lbYear = new DevExpress.XtraEditors.LabelControl();
			this.seSequentalYear = new DevExpress.XtraEditors.SpinEdit();
			this.lbMonthSequental = new DevExpress.XtraEditors.LabelControl();
			this.seSequentalMonth = new DevExpress.XtraEditors.SpinEdit();
			((System.ComponentModel.ISupportInitialize)(this.gcDistribution)).BeginInit();
			this.gcDistribution.SuspendLayout();
			this.tlpDistribution.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.rbRandom)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.rbRandom.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.rbSeed)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.rbSeed.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.rbSequental)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.rbSequental.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.seSeed)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.seSeed.Properties)).BeginInit();
			this.tlpSequental.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.seSequentalYear)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.seSequentalYear.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.seSequentalMonth)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.seSequentalMonth.Properties)).BeginInit();
			this.SuspendLayout();
			// 
			// gcDistribution
			// 
			this.gcDistribution.AutoSize = true;
			this.gcDistribution.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.gcDistribution.Controls.Add(this.tlpDistribution);
			this.gcDistribution.Dock = System.Windows.Forms.DockStyle.Fill;
			this.gcDistribution.Location = new System.Drawing.Point(0, 0);
			this.gcDistribution.Margin = new System.Windows.Forms.Padding(16, 0, 0, 0);
			this.gcDistribution.Name = "gcDistribution";
			this.gcDistribution.Padding = new System.Windows.Forms.Padding(8);
			this.gcDistribution.Size = new System.Drawing.Size(240, 134);
			this.gcDistribution.TabIndex = 22;
			this.gcDistribution.Text = "Value distribution mode";
			// 
			// tlpDistribution
			// 
			this.tlpDistribution.AutoSize = true;
			this.tlpDistribution.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.tlpDistribution.ColumnCount = 3;
			this.tlpDistribution.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tlpDistribution.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tlpDistribution.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tlpDistribution.Controls.Add(this.rbRandom, 0, 0);
			this.tlpDistribution.Controls.Add(this.rbSeed, 0, 1);
			this.tlpDistribution.Controls.Add(this.rbSequental, 0, 3);
			this.tlpDistribution.Controls.Add(this.seSeed, 1, 1);
			this.tlpDistribution.Controls.Add(this.tlpSequental, 1, 3);
			this.tlpDistribution.Controls.Add(this.lbIncrementBy, 0, 4);
			this.tlpDistribution.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tlpDistribution.Location = new System.Drawing.Point(10, 29);
			this.tlpDistribution.Margin = new System.Windows.Forms.Padding(0);
			this.tlpDistribution.Name = "tlpDistribution";
			this.tlpDistribution.RowCount = 5;
			this.tlpDistribution.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tlpDistribution.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tlpDistribution.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tlpDistribution.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tlpDistribution.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tlpDistribution.Size = new System.Drawing.Size(220, 95);
			this.tlpDistribution.TabIndex = 8;
			// 
			// rbRandom
			// 
			this.tlpDistribution.SetColumnSpan(this.rbRandom, 3);
			this.rbRandom.EditValue = true;
			this.rbRandom.Location = new System.Drawing.Point(0, 0);
			this.rbRandom.Margin = new System.Windows.Forms.Padding(0, 0, 0, 8);
			this.rbRandom.Name = "rbRandom";
			this.rbRandom.Properties.AllowHtmlDraw = DevExpress.Utils.DefaultBoolean.True;
			this.rbRandom.Properties.AutoWidth = true;
			this.rbRandom.Properties.Caption = "&Random by <b>timestamp</b>";
			this.rbRandom.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
			this.rbRandom.Properties.RadioGroupIndex = 0;
			this.rbRandom.Size = new System.Drawing.Size(141, 19);
			this.rbRandom.TabIndex = 21;
			this.rbRandom.CheckedChanged += new System.EventHandler(this.OnRandomCheckedChanged);
			// 
			// rbSeed
			// 
			this.rbSeed.Location = new System.Drawing.Point(0, 27);
			this.rbSeed.Margin = new System.Windows.Forms.Padding(0, 0, 4, 8);
			this.rbSeed.Name = "rbSeed";
			this.rbSeed.Properties.AllowHtmlDraw = DevExpress.Utils.DefaultBoolean.True;
			this.rbSeed.Properties.AutoWidth = true;
			this.rbSeed.Properties.Caption = "Random by <b>s&eed</b>";
			this.rbSeed.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
			this.rbSeed.Properties.RadioGroupIndex = 0;
			this.rbSeed.Size = new System.Drawing.Size(106, 19);
			this.rbSeed.TabIndex = 22;
			this.rbSeed.TabStop = false;
			this.rbSeed.CheckedChanged += new System.EventHandler(this.OnSeedCheckedChanged);
			// 
			// rbSequental
			// 
			this.rbSequental.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.rbSequental.Location = new System.Drawing.Point(0, 55);
			this.rbSequental.Margin = new System.Windows.Forms.Padding(0, 0, 4, 0);
			this.rbSequental.Name = "rbSequental";
			this.rbSequental.Properties.AllowHtmlDraw = DevExpress.Utils.DefaultBoolean.True;
			this.rbSequental.Properties.AutoWidth = true;
			this.rbSequental.Properties.Caption = "<b>&Sequential</b>";
			this.rbSequental.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
			this.rbSequental.Properties.RadioGroupIndex = 0;
			this.rbSequental.Size = new System.Drawing.Size(82, 19);
			this.rbSequental.TabIndex = 23;
			this.rbSequental.TabStop = false;
			this.rbSequental.CheckedChanged += new System.EventHandler(this.OnSequentalCheckedChanged);
			// 
			// seSeed
			// 
			this.seSeed.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.seSeed.EditValue = new decimal(new int[] { 1, 0, 0, 0 });
			this.seSeed.Location = new System.Drawing.Point(110, 27);
			this.seSeed.Margin = new System.Windows.Forms.Padding(0, 0, 0, 8);
			this.seSeed.Name = "seSeed";
			this.seSeed.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
			new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.seSeed.Properties.IsFloatValue = false;
			this.seSeed.Properties.Mask.EditMask = "N00";
			this.seSeed.Properties.Mask.UseMaskAsDisplayFormat = true;
			this.seSeed.Properties.MaxLength = 11;
			this.seSeed.Properties.MaxValue = new decimal(new int[] { 1000, 0, 0, 0 });
			this.seSeed.Properties.MinValue = new decimal(new int[] { 1, 0, 0, 0 });
			this.seSeed.Properties.ValidateOnEnterKey = true;
			this.seSeed.Size = new System.Drawing.Size(70, 20);
			this.seSeed.TabIndex = 25;
			// 
			// lbIncrementBy
			// 
			this.lbIncrementBy.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
			this.lbIncrementBy.Location = new System.Drawing.Point(38, 94);
			this.lbIncrementBy.Margin = new System.Windows.Forms.Padding(0, 0, 4, 4);
			this.lbIncrementBy.Name = "lbIncrementBy";
			this.lbIncrementBy.Size = new System.Drawing.Size(68, 13);
			this.lbIncrementBy.TabIndex = 32;
			this.lbIncrementBy.Text = "In&crement by:";
			// 
			// tlpSequental
			// 
			this.tlpSequental.AutoSize = true;
			this.tlpSequental.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.tlpSequental.ColumnCount = 2;
			this.tlpDistribution.SetColumnSpan(this.tlpSequental, 2);
			this.tlpSequental.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tlpSequental.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tlpSequental.Controls.Add(this.lbYear, 0, 0);
			this.tlpSequental.Controls.Add(this.seSequentalYear, 0, 1);
			this.tlpSequental.Controls.Add(this.lbMonthSequental, 1, 0);
			this.tlpSequental.Controls.Add(this.seSequentalMonth, 1, 1);
			this.tlpSequental.Location = new System.Drawing.Point(110, 55);
			this.tlpSequental.Margin = new System.Windows.Forms.Padding(0);
			this.tlpSequental.Name = "tlpSequental";
			this.tlpSequental.RowCount = 2;
			this.tlpDistribution.SetRowSpan(this.tlpSequental, 2);
			this.tlpSequental.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
			this.tlpSequental.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
			this.tlpSequental.Size = new System.Drawing.Size(110, 40);
			this.tlpSequental.TabIndex = 33;
			// 
			// lbYear
			// 
			this.lbYear.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.lbYear.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
			this.lbYear.Location = new System.Drawing.Point(4, 3);
			this.lbYear.Margin = new System.Windows.Forms.Padding(4, 0, 0, 0);
			this.lbYear.Name = "lbYear";
			this.lbYear.Size = new System.Drawing.Size(19, 13);
			this.lbYear.TabIndex = 28;
			this.lbYear.Text = "Year";
			// 
			// seSequentalYear
			// 
			this.seSequentalYear.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.seSequentalYear.EditValue = 0;
			this.seSequentalYear.Location = new System.Drawing.Point(0, 20);
			this.seSequentalYear.Margin = new System.Windows.Forms.Padding(0, 0, 4, 0);
			this.seSequentalYear.Name = "seSequentalYear";
			this.seSequentalYear.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
			new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.seSequentalYear.Properties.IsFloatValue = false;
			this.seSequentalYear.Properties.Mask.EditMask = "N00";
			this.seSequentalYear.Properties.Mask.UseMaskAsDisplayFormat = true;
			this.seSequentalYear.Properties.MaxLength = 4;
			this.seSequentalYear.Properties.MaxValue = new decimal(1000);
			this.seSequentalYear.Properties.MinValue = decimal.Zero;
			this.seSequentalYear.Properties.ValidateOnEnterKey = true;
			this.seSequentalYear.Size = new System.Drawing.Size(70, 20);
			this.seSequentalYear.TabIndex = 27;
			this.seSequentalYear.Properties.Spin += new DevExpress.XtraEditors.Controls.SpinEventHandler(this.OnIncrementYearSpinUpDown);
			// 
			// lbMonthSequental
			// 
			this.lbMonthSequental.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.lbMonthSequental.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
			this.lbMonthSequental.Location = new System.Drawing.Point(44, 3);
			this.lbMonthSequental.Margin = new System.Windows.Forms.Padding(4, 0, 0, 0);
			this.lbMonthSequental.Name = "lbMonthSequental";
			this.lbMonthSequental.Size = new System.Drawing.Size(22, 13);
			this.lbMonthSequental.TabIndex = 31;
			this.lbMonthSequental.Text = "Month";
			// 
			// seSequentalMonth
			// 
			this.seSequentalMonth.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.seSequentalMonth.EditValue = 1;
			this.seSequentalMonth.Location = new System.Drawing.Point(0, 20);
			this.seSequentalMonth.Margin = new System.Windows.Forms.Padding(0, 0, 4, 0);
			this.seSequentalMonth.Name = "seSequentalMonth";
			this.seSequentalMonth.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
			new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.seSequentalMonth.Properties.IsFloatValue = false;
			this.seSequentalMonth.Properties.Mask.EditMask = "N00";
			this.seSequentalMonth.Properties.Mask.UseMaskAsDisplayFormat = true;
			this.seSequentalMonth.Properties.MaxLength = 2;
			this.seSequentalMonth.Properties.MaxValue = new decimal(11);
			this.seSequentalMonth.Properties.MinValue = decimal.Zero;
			this.seSequentalMonth.Properties.ValidateOnEnterKey = true;
			this.seSequentalMonth.Size = new System.Drawing.Size(36, 20);
			this.seSequentalMonth.TabIndex = 28;
			this.seSequentalMonth.Properties.Spin += new DevExpress.XtraEditors.Controls.SpinEventHandler(this.OnIncrementMonthSpinUpDown);
			// 
			// IntervalDistributionView
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.gcDistribution);
			this.Name = "IntervalDistributionView";
			this.Padding = new System.Windows.Forms.Padding(0, 8, 8, 8);
			this.Size = new System.Drawing.Size(248, 150);
			((System.ComponentModel.ISupportInitialize)(this.gcDistribution)).EndInit();
			this.gcDistribution.ResumeLayout(false);
			this.gcDistribution.PerformLayout();
			this.tlpDistribution.ResumeLayout(false);
			this.tlpDistribution.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.rbRandom.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.rbRandom)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.rbSeed.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.rbSeed)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.rbSequental.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.rbSequental)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.seSeed.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.seSeed)).EndInit();
			this.tlpSequental.ResumeLayout(false);
			this.tlpSequental.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.seSequentalYear.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.seSequentalYear)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.seSequentalMonth.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.seSequentalMonth)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
