/*
 * Edits the lower and upper bounds of a numeric data generator through two spin editors, and shows
 * each bound's formatted text beside it. The host assigns ViewModel and then calls OnReady.
 * OnReady copies the allowed range and the current bounds from the view model into the editors.
 * After that, each editor change writes its decimal value back to the view model's MinValue or
 * MaxValue and refreshes the matching result label through NumericDisplayText.Create.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Devart.SytaTor.DataGeneration.Interfaces;
using Devart.SytaTor.DataGeneration.Views;
using Devart.SytaTor.Oracle;

using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;

namespace Devart.SytaTor.DataGeneration.Oracle.Views
{
	public class OracleNumericGeneratorView : Devart.Shell.Controls.ScalableControl, IGeneratorOptionsView
	{
		/// <summary>
		/// Set only while OnReady fills the editors, so the ValueChanged handlers skip writing the
		/// loaded values back into the view model.
		/// </summary>
		private bool _init;
		private GeneratorOptionsViewModel _viewModel;
		private IContainer components;
		private TableLayoutPanel tlpLayoutPanel;
		private LabelControl lbValue;
		private LabelControl lbMin;
		private LabelControl lbMax;
		private SpinEdit seMinValue;
		private SpinEdit seMaxValue;
		private LabelControl lbResult;
		private LabelControl lbMinResult;
		private LabelControl lbMaxResult;

		public OracleNumericGeneratorView()
		{
			InitializeComponent();
			this.LocalizeComponent();
		}

		public GeneratorOptionsViewModel ViewModel
		{
			get => this._viewModel;
			set => this._viewModel = value;
		}

		public void OnReady()
		{
			this._init = true;
			// Both editors share one allowed range, and it is applied before either current value
			// is assigned.
			this.seMaxValue.Properties.MaxValue = this.seMinValue.Properties.MaxValue = Convert.ToDecimal((object)this._viewModel.MaxAllowedValue);
			this.seMaxValue.Properties.MinValue = this.seMinValue.Properties.MinValue = Convert.ToDecimal((object)this._viewModel.MinAllowedValue);
			// Caps typed length at the longer text of the two bounds. For example, a max of 9999
			// and a min of -99 give lengths 4 and 3, so the cap is 4.
			this.seMaxValue.Properties.MaxLength = this.seMinValue.Properties.MaxLength = Math.Max(this.seMaxValue.Properties.MaxValue.ToString().Length, this.seMaxValue.Properties.MinValue.ToString().Length);
			this.seMinValue.Value = Convert.ToDecimal((object)this._viewModel.MinValue);
			this.lbMinResult.Text = NumericDisplayText.Create(this.seMinValue.Value, this._viewModel.GeneratorOptions);
			this.seMaxValue.Value = Convert.ToDecimal((object)this._viewModel.MaxValue);
			this.lbMaxResult.Text = NumericDisplayText.Create(this.seMaxValue.Value, this._viewModel.GeneratorOptions);
			this._init = false;
			this.tlpLayoutPanel.Visible = true;
		}

		private void seMinValue_ValueChanged(object sender, EventArgs e)
		{
			if (this._init)
				return;
			this.ViewModel.MinValue = (object)this.seMinValue.Value;
			this.lbMinResult.Text = NumericDisplayText.Create(this.seMinValue.Value, this.ViewModel.GeneratorOptions);
		}

		private void seMaxValue_ValueChanged(object sender, EventArgs e)
		{
			if (this._init)
				return;
			this.ViewModel.MaxValue = (object)this.seMaxValue.Value;
			this.lbMaxResult.Text = NumericDisplayText.Create(this.seMaxValue.Value, this.ViewModel.GeneratorOptions);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
				this.components.Dispose();
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.tlpLayoutPanel = new TableLayoutPanel();
			this.lbMin = new LabelControl();
			this.lbMax = new LabelControl();
			this.lbValue = new LabelControl();
			this.seMinValue = new SpinEdit();
			this.seMaxValue = new SpinEdit();
			this.lbResult = new LabelControl();
			this.lbMinResult = new LabelControl();
			this.lbMaxResult = new LabelControl();
			this.tlpLayoutPanel.SuspendLayout();
			this.seMinValue.BeginInit();
			this.seMinValue.Properties.BeginInit();
			this.seMaxValue.BeginInit();
			this.seMaxValue.Properties.BeginInit();
			this.SuspendLayout();
			this.tlpLayoutPanel.AutoSize = true;
			this.tlpLayoutPanel.AutoSizeMode = AutoSizeMode.GrowAndShrink;
			this.tlpLayoutPanel.ColumnCount = 4;
			this.tlpLayoutPanel.ColumnStyles.Add(new ColumnStyle());
			this.tlpLayoutPanel.ColumnStyles.Add(new ColumnStyle());
			this.tlpLayoutPanel.ColumnStyles.Add(new ColumnStyle());
			this.tlpLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100f));
			this.tlpLayoutPanel.Controls.Add((Control)this.lbMin, 0, 1);
			this.tlpLayoutPanel.Controls.Add((Control)this.lbMax, 0, 2);
			this.tlpLayoutPanel.Controls.Add((Control)this.lbValue, 1, 0);
			this.tlpLayoutPanel.Controls.Add((Control)this.seMinValue, 1, 1);
			this.tlpLayoutPanel.Controls.Add((Control)this.seMaxValue, 1, 2);
			this.tlpLayoutPanel.Controls.Add((Control)this.lbResult, 2, 0);
			this.tlpLayoutPanel.Controls.Add((Control)this.lbMinResult, 2, 1);
			this.tlpLayoutPanel.Controls.Add((Control)this.lbMaxResult, 2, 2);
			this.tlpLayoutPanel.Location = new Point(0, 0);
			this.tlpLayoutPanel.Margin = new Padding(0);
			this.tlpLayoutPanel.Name = "tlpLayoutPanel";
			this.tlpLayoutPanel.RowCount = 4;
			this.tlpLayoutPanel.RowStyles.Add(new RowStyle());
			this.tlpLayoutPanel.RowStyles.Add(new RowStyle());
			this.tlpLayoutPanel.RowStyles.Add(new RowStyle());
			this.tlpLayoutPanel.RowStyles.Add(new RowStyle());
			this.tlpLayoutPanel.Size = new Size(301, 81);
			this.tlpLayoutPanel.TabIndex = 0;
			this.lbMin.AllowHtmlString = true;
			this.lbMin.Anchor = AnchorStyles.Left;
			this.lbMin.AutoSizeMode = LabelAutoSizeMode.Horizontal;
			this.lbMin.Location = new Point(4, 28);
			this.lbMin.Margin = new Padding(4);
			this.lbMin.Name = "lbMin";
			this.lbMin.Size = new Size(24, 13);
			this.lbMin.TabIndex = 0;
			this.lbMin.Text = "<b>&Min</b>:";
			this.lbMax.AllowHtmlString = true;
			this.lbMax.Anchor = AnchorStyles.Left;
			this.lbMax.AutoSizeMode = LabelAutoSizeMode.Horizontal;
			this.lbMax.Location = new Point(4, 58);
			this.lbMax.Margin = new Padding(4);
			this.lbMax.Name = "lbMax";
			this.lbMax.Size = new Size(28, 13);
			this.lbMax.TabIndex = 1;
			this.lbMax.Text = "<b>Ma&x</b>:";
			this.lbValue.Anchor = AnchorStyles.Left;
			this.lbValue.AutoSizeMode = LabelAutoSizeMode.Horizontal;
			this.lbValue.Location = new Point(40, 4);
			this.lbValue.Margin = new Padding(4);
			this.lbValue.Name = "lbValue";
			this.lbValue.Size = new Size(26, 13);
			this.lbValue.TabIndex = 2;
			this.lbValue.Text = "Value";
			this.seMinValue.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			this.seMinValue.EditValue = (object)new Decimal(new int[4]
			{
				1,
				0,
				0,
				0
			});
			this.seMinValue.Location = new Point(40, 25);
			this.seMinValue.Margin = new Padding(4);
			this.seMinValue.Name = "seMinValue";
			this.seMinValue.Properties.Buttons.AddRange(new EditorButton[1]
			{
				new EditorButton(ButtonPredefines.Combo)
			});
			this.seMinValue.Properties.IsFloatValue = false;
			this.seMinValue.Properties.Mask.EditMask = "N00";
			this.seMinValue.Properties.Mask.UseMaskAsDisplayFormat = true;
			this.seMinValue.Properties.MaxLength = 3;
			this.seMinValue.Properties.ValidateOnEnterKey = true;
			this.seMinValue.Properties.ValueChanged += new EventHandler(this.seMinValue_ValueChanged);
			this.seMinValue.Size = new Size(215, 20);
			this.seMinValue.TabIndex = 3;
			this.seMaxValue.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			this.seMaxValue.EditValue = (object)new Decimal(new int[4]
			{
				1,
				0,
				0,
				0
			});
			this.seMaxValue.Location = new Point(40, 53);
			this.seMaxValue.Margin = new Padding(4, 4, 4, 8);
			this.seMaxValue.Name = "seMaxValue";
			this.seMaxValue.Properties.Buttons.AddRange(new EditorButton[1]
			{
				new EditorButton(ButtonPredefines.Combo)
			});
			this.seMaxValue.Properties.IsFloatValue = false;
			this.seMaxValue.Properties.Mask.EditMask = "N00";
			this.seMaxValue.Properties.Mask.UseMaskAsDisplayFormat = true;
			this.seMaxValue.Properties.MaxLength = 3;
			this.seMaxValue.Properties.ValidateOnEnterKey = true;
			this.seMaxValue.Properties.ValueChanged += new EventHandler(this.seMaxValue_ValueChanged);
			this.seMaxValue.Size = new Size(215, 20);
			this.seMaxValue.TabIndex = 4;
			this.lbResult.AutoSizeMode = LabelAutoSizeMode.Horizontal;
			this.lbResult.Location = new Point(267, 4);
			this.lbResult.Margin = new Padding(8, 4, 4, 4);
			this.lbResult.Name = "lbResult";
			this.lbResult.Size = new Size(30, 13);
			this.lbResult.TabIndex = 5;
			this.lbResult.Text = "Result";
			this.lbMinResult.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			this.lbMinResult.AutoSizeMode = LabelAutoSizeMode.Horizontal;
			this.lbMinResult.Location = new Point(297, 29);
			this.lbMinResult.Margin = new Padding(8, 8, 4, 4);
			this.lbMinResult.Name = "lbMinResult";
			this.lbMinResult.Size = new Size(0, 13);
			this.lbMinResult.TabIndex = 6;
			this.lbMaxResult.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			this.lbMaxResult.AutoSizeMode = LabelAutoSizeMode.Horizontal;
			this.lbMaxResult.Location = new Point(297, 57);
			this.lbMaxResult.Margin = new Padding(8, 8, 4, 4);
			this.lbMaxResult.Name = "lbMaxResult";
			this.lbMaxResult.Size = new Size(0, 13);
			this.lbMaxResult.TabIndex = 7;
			this.AutoScaleDimensions = new SizeF(6f, 13f);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.AutoSize = true;
			this.AutoSizeMode = AutoSizeMode.GrowAndShrink;
			this.Controls.Add((Control)this.tlpLayoutPanel);
			this.Margin = new Padding(0);
			this.Name = "OracleNumericGeneratorView";
			this.Size = new Size(301, 81);
			this.tlpLayoutPanel.ResumeLayout(false);
			this.tlpLayoutPanel.PerformLayout();
			this.seMinValue.Properties.EndInit();
			this.seMinValue.EndInit();
			this.seMaxValue.Properties.EndInit();
			this.seMaxValue.EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		/// <summary>
		/// Replaces the designer label texts with resource strings, so it has to run after
		/// InitializeComponent.
		/// </summary>
		private void LocalizeComponent()
		{
            this.lbMin.Text = OracleDataGeneratorRes.OracleNumericGeneratorView_lbMin_Text;
            this.lbMax.Text = OracleDataGeneratorRes.OracleNumericGeneratorView_lbMax_Text;
            this.lbValue.Text = OracleDataGeneratorRes.OracleNumericGeneratorView_lbValue_Text;
            this.lbResult.Text = OracleDataGeneratorRes.OracleNumericGeneratorView_lbResult_Text;
		}
	}
}
