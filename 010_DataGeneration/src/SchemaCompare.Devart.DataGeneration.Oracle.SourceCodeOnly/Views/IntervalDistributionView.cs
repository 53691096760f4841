using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using Devart.SytaTor.DataGeneration.Interfaces;
using Devart.SytaTor.DataGeneration.Views;
using Devart.SytaTor.Oracle;
using Devart.Shell.Controls;

namespace Devart.SytaTor.DataGeneration.Oracle.Views
{
	/// <summary>
	/// Represents the visual tool to configure the mode of distribution of generated values
	/// and specify increment step in Sequential mode.
	/// </summary>
	public partial class IntervalDistributionView: ScalableControl, IValueDistributionView
	{
		private IntervalGeneratorOptionsViewModel _viewModel;
		/// <summary>
		/// Initializes a new instance of the <see cref="IntervalDistributionView"/> class.
		/// </summary>
		public IntervalDistributionView()
		{
			InitializeComponent();

			InitResources();

			seSeed.Properties.MinValue = int.MinValue;
			seSeed.Properties.MaxValue = int.MaxValue;
		}

		/// <summary>
		/// Configures the control with the specified generator options.
		/// </summary>
		/// <param name="generatorOptionsViewModel">Generator options to set up the tool.</param>
		public void OnReady(GeneratorOptionsViewModel generatorOptionsViewModel)
		{
			CleanBindings();

			_viewModel = (IntervalGeneratorOptionsViewModel)generatorOptionsViewModel;

			gcDistribution.DataBindings.Add("Enabled", _viewModel, "DistributionModeEnabled", false, DataSourceUpdateMode.OnPropertyChanged);

			if (_viewModel.RandomDistributionMode)
				rbRandom.Checked = true;
			else if (_viewModel.RandomSeedDistributionMode)
				rbSeed.Checked = true;

			seSeed.DataBindings.Add("Value", _viewModel, "SeedValue", false, DataSourceUpdateMode.OnPropertyChanged);

			if (_viewModel.IsSequential)
			{
				rbSequental.Enabled =  
				lbIncrementBy.Enabled = true;

				if (_viewModel.SequentialDistributionMode)
				{
					rbSequental.Checked = true;
				}

				seSequentalYear.DataBindings.Add("Value", _viewModel, "YearIncrement", false, DataSourceUpdateMode.OnPropertyChanged);
				seSequentalMonth.DataBindings.Add("Value", _viewModel, "MonthIncrement", false, DataSourceUpdateMode.OnPropertyChanged);

				seSequentalYear.Enabled = _viewModel.IncrementEnabled && _viewModel.GetMonthStartValue() < _viewModel.GetMonthMaxValue();
			}

			UpdateFromModel();
		}

		private void CleanBindings()
		{
			gcDistribution.DataBindings.Clear();
			seSeed.DataBindings.Clear();
			seSequentalYear.DataBindings.Clear();
			seSequentalMonth.DataBindings.Clear();
		}

		private void UpdateFromModel()
		{
			seSeed.Enabled = _viewModel.RandomSeedDistributionMode;
			if (_viewModel.IsSequential)
			{
				seSequentalYear.Enabled = _viewModel.IncrementEnabled && _viewModel.GetMonthStartValue() < _viewModel.GetMonthMaxValue();
				lbYear.Enabled = _viewModel.IncrementEnabled;
				seSequentalMonth.Enabled = lbMonthSequental.Enabled = _viewModel.IncrementEnabled;
			}
		}

		private void OnIncrementYearSpinUpDown(object sender, SpinEventArgs e)
		{
			if (!e.IsSpinUp && seSequentalYear.Value == 1)
			{
				seSequentalMonth.Value = 1;
			}
		}

		private void OnIncrementMonthSpinUpDown(object sender, SpinEventArgs e)
		{
			if (e.IsSpinUp || seSequentalMonth.Value != 1 || seSequentalYear.Value != 0)
				return;

			seSequentalMonth.Value = 2;
		}

		private void OnRandomCheckedChanged(object sender, EventArgs e)
		{
			if (rbRandom.Checked)
				_viewModel.RandomDistributionMode = rbRandom.Checked;

			UpdateFromModel();
		}

		private void OnSeedCheckedChanged(object sender, EventArgs e)
		{
			if (rbSeed.Checked)
				_viewModel.RandomSeedDistributionMode = rbSeed.Checked;

			UpdateFromModel();
		}

		private void OnSequentalCheckedChanged(object sender, EventArgs e)
		{
			if (rbSequental.Checked)
				_viewModel.SequentialDistributionMode = rbSequental.Checked;

			UpdateFromModel();
		}

		/// <summary>
		/// Releases the unmanaged resources used by the control and its child controls and optionally releases the managed resources.
		/// </summary>
		/// <param name="disposing">Specifies whether to release the managed resources.  
		/// Pass <b>true</b> to release both managed and unmanaged resources; <b>false</b> to releases only unmanaged resources.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitResources()
		{
			gcDistribution.Text = OracleDataGeneratorRes.IntervalDistributionView_gcDistribution_Text;
			rbRandom.Properties.Caption = OracleDataGeneratorRes.IntervalDistributionView_rbRandom_Properties_Caption;
			rbSeed.Properties.Caption = OracleDataGeneratorRes.IntervalDistributionView_rbSeed_Properties_Caption;
			rbSequental.Properties.Caption = OracleDataGeneratorRes.IntervalDistributionView_rbSequental_Properties_Caption;
			lbIncrementBy.Text = OracleDataGeneratorRes.IntervalDistributionView_lbIncrementBy_Text;
			lbYear.Text = OracleDataGeneratorRes.IntervalDistributionView_lbYear_Text;
			lbMonthSequental.Text = OracleDataGeneratorRes.IntervalDistributionView_lbMonthSequental_Text;
		}
	}
}
