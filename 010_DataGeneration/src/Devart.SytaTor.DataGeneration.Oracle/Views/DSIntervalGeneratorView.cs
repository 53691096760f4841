using System.Windows.Forms;
using DevExpress.XtraEditors;
using Devart.SytaTor.DataGeneration.Interfaces;
using Devart.SytaTor.DataGeneration.Oracle.ViewModels;
using Devart.SytaTor.DataGeneration.Views;

namespace Devart.SytaTor.DataGeneration.Oracle.Views
{
  public class DSIntervalGeneratorView : UserControl, IGeneratorOptionsView
  {
    private readonly TableLayoutPanel panel = new TableLayoutPanel { ColumnCount = 4, AutoSize = true, Dock = DockStyle.Fill };
    private GeneratorOptionsViewModel viewModel;

    public DSIntervalGeneratorView()
    {
      Controls.Add(panel);
      AutoSize = true;
    }

    public GeneratorOptionsViewModel ViewModel
    {
      get { return viewModel; }
      set { viewModel = (DateTimeSequentialDistributionViewModel)value; }
    }

    public void OnReady()
    {
      var model = (DateTimeSequentialDistributionViewModel)viewModel;
      panel.Controls.Clear();
      AddRow("Days", "MinDay", "MaxDay", "IsRandomizeDay", model.MinDayMinValue, model.MaxDayMaxValue);
      AddRow("Fraction", "MinFraction", "MaxFraction", "IsRandomizeFraction", model.TimeFractionOptions.MinAllowedFraction, model.TimeFractionOptions.MaxAllowedFraction);
      panel.Controls.Add(new Label { Text = "Time", AutoSize = true });
      panel.Controls.Add(TimeEditFor("MinTime"));
      panel.Controls.Add(TimeEditFor("MaxTime"));
      panel.Controls.Add(CheckFor("IsRandomizeTime"));
    }

    private void AddRow(string caption, string minProperty, string maxProperty, string randomizeProperty, decimal minValue, decimal maxValue)
    {
      panel.Controls.Add(new Label { Text = caption, AutoSize = true });
      foreach (string property in new[] { minProperty, maxProperty })
      {
        var edit = new SpinEdit();
        edit.Properties.MinValue = minValue;
        edit.Properties.MaxValue = maxValue;
        edit.DataBindings.Add("EditValue", viewModel, property, false, DataSourceUpdateMode.OnPropertyChanged);
        panel.Controls.Add(edit);
      }
      panel.Controls.Add(CheckFor(randomizeProperty));
    }

    private TimeEdit TimeEditFor(string property)
    {
      var edit = new TimeEdit { Format = DateTimePickerFormat.Time, ShowUpDown = true };
      Binding binding = new Binding("Value", viewModel, property, true, DataSourceUpdateMode.OnPropertyChanged);
      binding.Format += (s, e) => e.Value = System.DateTime.Today + (System.TimeSpan)e.Value;
      binding.Parse += (s, e) => e.Value = ((System.DateTime)e.Value).TimeOfDay;
      edit.DataBindings.Add(binding);
      return edit;
    }

    private CheckEdit CheckFor(string property)
    {
      var check = new CheckEdit { Text = "Randomize", AutoSize = true };
      check.DataBindings.Add("Checked", viewModel, property, false, DataSourceUpdateMode.OnPropertyChanged);
      return check;
    }
  }
}
