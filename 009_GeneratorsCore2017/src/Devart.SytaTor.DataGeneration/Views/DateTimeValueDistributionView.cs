using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Devart.SytaTor.DataGeneration.Interfaces;

namespace Devart.SytaTor.DataGeneration.Views
{
  public class DateTimeValueDistributionView : UserControl, IValueDistributionView
  {
    private readonly CheckEdit chkSequential = new CheckEdit { Text = "Sequential, increment by", AutoSize = true };
    private readonly SpinEdit seDays = new SpinEdit();
    private readonly TimeEdit teTime = new TimeEdit { Format = DateTimePickerFormat.Time, ShowUpDown = true };

    public DateTimeValueDistributionView()
    {
      var panel = new FlowLayoutPanel { Dock = DockStyle.Fill, AutoSize = true };
      panel.Controls.Add(chkSequential);
      panel.Controls.Add(seDays);
      panel.Controls.Add(new Label { Text = "days", AutoSize = true });
      panel.Controls.Add(teTime);
      Controls.Add(panel);
      AutoSize = true;
    }

    public void OnReady(GeneratorOptionsViewModel generatorOptionsViewModel)
    {
      var viewModel = (IDateTimeSequentialDistributionViewModel)generatorOptionsViewModel;
      chkSequential.DataBindings.Clear();
      seDays.DataBindings.Clear();
      teTime.DataBindings.Clear();
      seDays.Properties.MinValue = viewModel.MinSequentialDateValue;
      seDays.Properties.MaxValue = viewModel.MaxSequentialDateValue;
      chkSequential.DataBindings.Add("Checked", generatorOptionsViewModel, "SequentialDistributionMode", false, DataSourceUpdateMode.OnPropertyChanged);
      seDays.DataBindings.Add("EditValue", generatorOptionsViewModel, "SequentialDateValue", false, DataSourceUpdateMode.OnPropertyChanged);
      Binding time = new Binding("Value", generatorOptionsViewModel, "SequentialTimeValue", true, DataSourceUpdateMode.OnPropertyChanged);
      time.Format += (s, e) => e.Value = DateTime.Today + (TimeSpan)e.Value;
      time.Parse += (s, e) => e.Value = ((DateTime)e.Value).TimeOfDay;
      teTime.DataBindings.Add(time);
      seDays.DataBindings.Add("Enabled", generatorOptionsViewModel, "SequentialDistributionMode", false, DataSourceUpdateMode.OnPropertyChanged);
      teTime.DataBindings.Add("Enabled", generatorOptionsViewModel, "SequentialDistributionMode", false, DataSourceUpdateMode.OnPropertyChanged);
    }
  }
}
