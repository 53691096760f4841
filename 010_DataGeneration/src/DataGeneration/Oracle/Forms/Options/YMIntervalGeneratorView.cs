/*
 * Provides the options panel for a year-month interval generator: minimum and maximum spin editors
 * for years and for months, plus a Random check box for each. The ViewModel setter stores the view
 * model and moves the PropertyChanged subscription to it. OnReady must run after ViewModel is set,
 * because it reads the allowed ranges from the view model's generator options and binds every
 * editor to it. Changes to DistributionMode then toggle the check boxes through the change
 * handler.
 */
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;
using Devart.SytaTor.DataGeneration.Interfaces;
using Devart.Shell.Controls;

namespace Devart.SytaTor.DataGeneration.Oracle.Views 
{
	public class YMIntervalGeneratorView: ScalableControl, IGeneratorOptionsView 
    {
        public YMIntervalGeneratorView()
        {
            // The controls must exist before InitializeComponentTexts replaces the designer
            // captions with resource strings.
            InitializeComponent();

            InitializeComponentTexts();
        }

        /// <summary>
        /// The setter accepts only a non-null YMIntervalDistributionViewModel, because it casts the
        /// value and then subscribes to it.
        /// </summary>
        public Devart.SytaTor.DataGeneration.Views.GeneratorOptionsViewModel ViewModel
        {
            get
            {
                return viewModel;
            }
            set
            {
                // Unsubscribing first means a replaced view model no longer updates this control.
                if (viewModel != null)
                {
                    viewModel.PropertyChanged -= NotifyControl_PropertyChanged;
                }

                viewModel = (ViewModels.YMIntervalDistributionViewModel)value;
                viewModel.PropertyChanged += NotifyControl_PropertyChanged;
            }
        }

        public void OnReady()
        {
            // Clearing first lets OnReady run more than once, because WinForms rejects a second
            // binding to the same control property.
            seMaxYear.DataBindings.Clear();
            seMinYear.DataBindings.Clear();
            seMaxMonth.DataBindings.Clear();
            seMinMonth.DataBindings.Clear();
            chkYearRandom.DataBindings.Clear();
            chkMonthRandom.DataBindings.Clear();

            // GeneratorOptions must be YMIntervalGeneratorOptions; any other type gives null here
            // and the next line throws.
            var options = ViewModel.GeneratorOptions as Options.YMIntervalGeneratorOptions;

            // The allowed range from the options replaces the designer's 0 to 1000, and both year
            // editors share it.
            seMaxYear.Properties.MinValue = seMinYear.Properties.MinValue = options.MinAllowedYear;
            seMaxYear.Properties.MaxValue = seMinYear.Properties.MaxValue = options.MaxAllowedYear;
            seMaxYear.DataBindings.Add("EditValue", viewModel, "MaxYear", false, DataSourceUpdateMode.OnPropertyChanged);
            seMinYear.DataBindings.Add("EditValue", viewModel, "MinYear", false, DataSourceUpdateMode.OnPropertyChanged);

            // The month pair likewise takes its range from the options instead of the designer's 0
            // to 12.
            seMaxMonth.Properties.MinValue = seMinMonth.Properties.MinValue = options.MinAllowedMonth;
            seMaxMonth.Properties.MaxValue = seMinMonth.Properties.MaxValue = options.MaxAllowedMonth;
            seMaxMonth.DataBindings.Add("EditValue", viewModel, "MaxMonth", false, DataSourceUpdateMode.OnPropertyChanged);
            seMinMonth.DataBindings.Add("EditValue", viewModel, "MinMonth", false, DataSourceUpdateMode.OnPropertyChanged);

            chkYearRandom.DataBindings.Add("Checked", viewModel, "IsRandomizeYear", false, DataSourceUpdateMode.OnPropertyChanged);
            chkMonthRandom.DataBindings.Add("Checked", viewModel, "IsRandomizeMonth", false, DataSourceUpdateMode.OnPropertyChanged);

            seMaxYear.DataBindings.Add("Enabled", viewModel, "MaxYearEnabled", false, DataSourceUpdateMode.OnPropertyChanged);
            seMaxMonth.DataBindings.Add("Enabled", viewModel, "MaxMonthEnabled", false, DataSourceUpdateMode.OnPropertyChanged);
            seMinYear.DataBindings.Add("Enabled", viewModel, "MinYearEnabled", false, DataSourceUpdateMode.OnPropertyChanged);
            // This sets the year check box's initial state; after this only a DistributionMode
            // change updates it.
            chkYearRandom.Enabled = !ViewModel.SequentialDistributionMode && viewModel.MinYearEnabled;
        }

        private void NotifyControl_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // In sequential mode both check boxes are disabled, and the year box also stays
            // disabled while MinYearEnabled is false.
            if (e.PropertyName == "DistributionMode")
            {
                chkMonthRandom.Enabled = !viewModel.SequentialDistributionMode;
                chkYearRandom.Enabled = !viewModel.SequentialDistributionMode && viewModel.MinYearEnabled;
            }
        }

        private void InitializeComponent()
        {
            tlpDateTimePanel = new TableLayoutPanel();
            lbMaxValue1 = new DevExpress.XtraEditors.LabelControl();
            lbMinValue1 = new DevExpress.XtraEditors.LabelControl();
            lbYear = new DevExpress.XtraEditors.LabelControl();
            seMinYear = new DevExpress.XtraEditors.SpinEdit();
            seMaxYear = new DevExpress.XtraEditors.SpinEdit();
            chkYearRandom = new DevExpress.XtraEditors.CheckEdit();
            lbMonth = new DevExpress.XtraEditors.LabelControl();
            seMinMonth = new DevExpress.XtraEditors.SpinEdit();
            seMaxMonth = new DevExpress.XtraEditors.SpinEdit();
            chkMonthRandom = new DevExpress.XtraEditors.CheckEdit();
            tlpDateTimePanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)seMinYear).BeginInit();
            ((System.ComponentModel.ISupportInitialize)seMinYear.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)seMaxYear).BeginInit();
            ((System.ComponentModel.ISupportInitialize)seMaxYear.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)chkYearRandom).BeginInit();
            ((System.ComponentModel.ISupportInitialize)chkYearRandom.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)seMinMonth).BeginInit();
            ((System.ComponentModel.ISupportInitialize)seMinMonth.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)seMaxMonth).BeginInit();
            ((System.ComponentModel.ISupportInitialize)seMaxMonth.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)chkMonthRandom).BeginInit();
            ((System.ComponentModel.ISupportInitialize)chkMonthRandom.Properties).BeginInit();
            SuspendLayout();
            // 
            // tlpDateTimePanel
            // 
            tlpDateTimePanel.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left) | AnchorStyles.Right)));
            tlpDateTimePanel.AutoSize = true;
            tlpDateTimePanel.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            tlpDateTimePanel.ColumnCount = 3;
            tlpDateTimePanel.ColumnStyles.Add(new ColumnStyle());
            tlpDateTimePanel.ColumnStyles.Add(new ColumnStyle());
            tlpDateTimePanel.ColumnStyles.Add(new ColumnStyle());
            tlpDateTimePanel.Controls.Add(lbMaxValue1, 0, 2);
            tlpDateTimePanel.Controls.Add(lbMinValue1, 0, 1);
            tlpDateTimePanel.Controls.Add(lbYear, 1, 0);
            tlpDateTimePanel.Controls.Add(seMinYear, 1, 1);
            tlpDateTimePanel.Controls.Add(seMaxYear, 1, 2);
            tlpDateTimePanel.Controls.Add(chkYearRandom, 1, 3);
            tlpDateTimePanel.Controls.Add(lbMonth, 2, 0);
            tlpDateTimePanel.Controls.Add(seMinMonth, 2, 1);
            tlpDateTimePanel.Controls.Add(seMaxMonth, 2, 2);
            tlpDateTimePanel.Controls.Add(chkMonthRandom, 2, 3);
            tlpDateTimePanel.Location = new System.Drawing.Point(0, 0);
            tlpDateTimePanel.Margin = new Padding(0);
            tlpDateTimePanel.Name = "tlpDateTimePanel";
            tlpDateTimePanel.RowCount = 4;
            tlpDateTimePanel.RowStyles.Add(new RowStyle());
            tlpDateTimePanel.RowStyles.Add(new RowStyle());
            tlpDateTimePanel.RowStyles.Add(new RowStyle());
            tlpDateTimePanel.RowStyles.Add(new RowStyle());
            tlpDateTimePanel.Size = new System.Drawing.Size(203, 106);
            tlpDateTimePanel.TabIndex = 1;
            // 
            // lbMaxValue1
            // 
            lbMaxValue1.Anchor = AnchorStyles.Left;
            lbMaxValue1.AllowHtmlString = true;
            lbMaxValue1.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Horizontal;
            lbMaxValue1.Location = new System.Drawing.Point(0, 54);
            lbMaxValue1.Margin = new Padding(0, 0, 4, 0);
            lbMaxValue1.Name = "lbMaxValue1";
            lbMaxValue1.Size = new System.Drawing.Size(28, 13);
            lbMaxValue1.TabIndex = 1;
            lbMaxValue1.Text = "<b>Ma&x</b>:";
            // 
            // lbMinValue1
            // 
            lbMinValue1.Anchor = AnchorStyles.Left;
            lbMinValue1.AllowHtmlString = true;
            lbMinValue1.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Horizontal;
            lbMinValue1.Location = new System.Drawing.Point(0, 23);
            lbMinValue1.Margin = new Padding(0, 0, 4, 0);
            lbMinValue1.Name = "lbMinValue1";
            lbMinValue1.Size = new System.Drawing.Size(24, 13);
            lbMinValue1.TabIndex = 0;
            lbMinValue1.Text = "<b>M&in</b>:";
            // 
            // lbYear
            // 
            lbYear.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Horizontal;
            lbYear.Location = new System.Drawing.Point(36, 4);
            lbYear.Margin = new Padding(4, 4, 0, 0);
            lbYear.Name = "lbYear";
            lbYear.Size = new System.Drawing.Size(23, 13);
            lbYear.TabIndex = 2;
            lbYear.Text = "Year";
            // 
            // seMinYear
            // 
            seMinYear.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) 
            | AnchorStyles.Right)));
            seMinYear.EditValue = 0;
            seMinYear.Location = new System.Drawing.Point(32, 23);
            seMinYear.Margin = new Padding(0, 6, 8, 0);
            seMinYear.Name = "seMinYear";
            seMinYear.Properties.Buttons.AddRange(new EditorButton[] {
                new EditorButton(ButtonPredefines.Combo)});
            seMinYear.Properties.IsFloatValue = false;
            seMinYear.Properties.Mask.EditMask = "N00";
            seMinYear.Properties.Mask.UseMaskAsDisplayFormat = true;
            seMinYear.Properties.MaxLength = 4;
            seMinYear.Properties.MaxValue = 1000;
            seMinYear.Properties.MinValue = 0;
            seMinYear.Properties.ValidateOnEnterKey = true;
            seMinYear.Size = new System.Drawing.Size(100, 20);
            seMinYear.TabIndex = 3;
            // 
            // seMaxYear
            // 
            seMaxYear.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) 
            | AnchorStyles.Right)));
            seMaxYear.Location = new System.Drawing.Point(32, 51);
            seMaxYear.Margin = new Padding(0, 8, 8, 8);
            seMaxYear.EditValue = 0;
            seMaxYear.Name = "seMaxYear";
            seMaxYear.Properties.Buttons.AddRange(new EditorButton[] {
                new EditorButton(ButtonPredefines.Combo)});
            seMaxYear.Properties.IsFloatValue = false;
            seMaxYear.Properties.Mask.EditMask = "N00";
            seMaxYear.Properties.Mask.UseMaskAsDisplayFormat = true;
            seMaxYear.Properties.MaxLength = 4;
            seMaxYear.Properties.MaxValue = 1000;
            seMaxYear.Properties.MinValue = 0;
            seMaxYear.Properties.ValidateOnEnterKey = true;
            seMaxYear.Size = new System.Drawing.Size(100, 20);
            seMaxYear.TabIndex = 4;
            // 
            // chkYearRandom
            // 
            chkYearRandom.Location = new System.Drawing.Point(32, 79);
            chkYearRandom.Margin = new Padding(0, 0, 8, 8);
            chkYearRandom.Name = "chkYearRandom";
            chkYearRandom.Properties.AutoWidth = true;
            chkYearRandom.Properties.Caption = "R&andom";
            chkYearRandom.Size = new System.Drawing.Size(61, 19);
            chkYearRandom.TabIndex = 5;
            // 
            // lbMonth
            // 
            lbMonth.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Horizontal;
            lbMonth.Location = new System.Drawing.Point(129, 4);
            lbMonth.Margin = new Padding(4, 4, 0, 0);
            lbMonth.Name = "lbMonth";
            lbMonth.Size = new System.Drawing.Size(22, 13);
            lbMonth.TabIndex = 6;
            lbMonth.Text = "Month";
            // 
            // seMinMonth
            // 
            seMinMonth.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) 
            | AnchorStyles.Right)));
            seMinMonth.Location = new System.Drawing.Point(125, 23);
            seMinMonth.Margin = new Padding(0, 6, 8, 0);
            seMinMonth.Name = "seMinMonth";
            seMinMonth.EditValue = 0;
            seMinMonth.Properties.Buttons.AddRange(new EditorButton[] {
                new EditorButton(ButtonPredefines.Combo)});
            seMinMonth.Properties.IsFloatValue = false;
            seMinMonth.Properties.Mask.EditMask = "N00";
            seMinMonth.Properties.Mask.UseMaskAsDisplayFormat = true;
            seMinMonth.Properties.MaxLength = 2;
            seMinMonth.Properties.MaxValue = 12;
            seMinMonth.Properties.MinValue = 0;
            seMinMonth.Properties.ValidateOnEnterKey = true;
            seMinMonth.Size = new System.Drawing.Size(70, 20);
            seMinMonth.TabIndex = 7;
            // 
            // seMaxMonth
            // 
            seMaxMonth.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) 
            | AnchorStyles.Right)));
            seMaxMonth.Location = new System.Drawing.Point(125, 51);
            seMaxMonth.Margin = new Padding(0, 8, 8, 8);
            seMaxMonth.Name = "seMaxMonth";
            seMaxMonth.EditValue = 0;
            seMaxMonth.Properties.Buttons.AddRange(new EditorButton[] {
                new EditorButton(ButtonPredefines.Combo)});
            seMaxMonth.Properties.IsFloatValue = false;
            seMaxMonth.Properties.Mask.EditMask = "N00";
            seMaxMonth.Properties.MaxLength = 2;
            seMaxMonth.Properties.MaxValue = 12;
            seMaxMonth.Properties.MinValue = 0;
            seMaxMonth.Properties.Mask.UseMaskAsDisplayFormat = true;
            seMaxMonth.Properties.ValidateOnEnterKey = true;
            seMaxMonth.Size = new System.Drawing.Size(70, 20);
            seMaxMonth.TabIndex = 8;
            // 
            // chkMonthRandom
            // 
            chkMonthRandom.Location = new System.Drawing.Point(125, 79);
            chkMonthRandom.Margin = new Padding(0, 0, 8, 8);
            chkMonthRandom.Name = "chkMonthRandom";
            chkMonthRandom.Properties.AutoWidth = true;
            chkMonthRandom.Properties.Caption = "Ra&ndom";
            chkMonthRandom.Size = new System.Drawing.Size(61, 19);
            chkMonthRandom.TabIndex = 9;
            // 
            // YMIntervalGeneratorView
            // 
            Controls.Add(tlpDateTimePanel);
            Name = "YMIntervalGeneratorView";
            Size = new System.Drawing.Size(206, 106);
            tlpDateTimePanel.ResumeLayout(false);
            tlpDateTimePanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)seMinYear.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)seMinYear).EndInit();
            ((System.ComponentModel.ISupportInitialize)seMaxYear.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)seMaxYear).EndInit();
            ((System.ComponentModel.ISupportInitialize)chkYearRandom.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)chkYearRandom).EndInit();
            ((System.ComponentModel.ISupportInitialize)seMinMonth.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)seMinMonth).EndInit();
            ((System.ComponentModel.ISupportInitialize)seMaxMonth.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)seMaxMonth).EndInit();
            ((System.ComponentModel.ISupportInitialize)chkMonthRandom.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)chkMonthRandom).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }

        /// <summary>
        /// These resource strings replace the literal texts set in InitializeComponent.
        /// </summary>
        private void InitializeComponentTexts()
        {
            lbMaxValue1.Text = Devart.SytaTor.Oracle.OracleDataGeneratorRes.YMIntervalGeneratorView_lbMaxValue1_Text;
            lbMinValue1.Text = Devart.SytaTor.Oracle.OracleDataGeneratorRes.YMIntervalGeneratorView_lbMinValue1_Text;
            lbYear.Text = Devart.SytaTor.Oracle.OracleDataGeneratorRes.YMIntervalGeneratorView_lbYear_Text;
            chkYearRandom.Properties.Caption = Devart.SytaTor.Oracle.OracleDataGeneratorRes.YMIntervalGeneratorView_chkYearRandom_Properties_Caption;
            lbMonth.Text = Devart.SytaTor.Oracle.OracleDataGeneratorRes.YMIntervalGeneratorView_lbMonth_Text;
            chkMonthRandom.Properties.Caption = Devart.SytaTor.Oracle.OracleDataGeneratorRes.YMIntervalGeneratorView_chkMonthRandom_Properties_Caption;
        }

        /// <summary>
        /// It is kept as the concrete view model type so that OnReady and the handler can read its
        /// members without casting.
        /// </summary>
        private ViewModels.YMIntervalDistributionViewModel viewModel;

        #region Designer Components
        private DevExpress.XtraEditors.CheckEdit chkMonthRandom;
		private DevExpress.XtraEditors.LabelControl lbMaxValue1;
		private DevExpress.XtraEditors.LabelControl lbMinValue1;
		private TableLayoutPanel tlpDateTimePanel;
		private DevExpress.XtraEditors.LabelControl lbYear;
		private DevExpress.XtraEditors.SpinEdit seMinYear;
		private DevExpress.XtraEditors.SpinEdit seMaxYear;
		private DevExpress.XtraEditors.CheckEdit chkYearRandom;
		private DevExpress.XtraEditors.LabelControl lbMonth;
		private DevExpress.XtraEditors.SpinEdit seMinMonth;
		private DevExpress.XtraEditors.SpinEdit seMaxMonth;
		#endregion
    }
}
