using System;
using System.Linq;
using System.Windows.Forms;
using Devart.SytaTor.DataGeneration.Enums;

namespace Devart.SytaTor.DataGeneration.Views
{
  public class DateTimeGeneratorSettingsView : UserControl
  {
    private readonly TableLayoutPanel tlpLayoutPanel;
    private DateTimeOptionsViewModel viewModel;

    public DateTimeGeneratorSettingsView()
    {
      tlpLayoutPanel = new TableLayoutPanel { ColumnCount = 2, Dock = DockStyle.Fill, AutoSize = true };
      Controls.Add(tlpLayoutPanel);
    }

    public DateTimeOptionsViewModel ViewModel
    {
      get { return viewModel; }
      set
      {
        viewModel = value;
        tlpLayoutPanel.Controls.Clear();
        if (viewModel.IsTime)
        {
          AddTime("minTimeEdit", "Min time:", viewModel.MinTime, v => viewModel.MinTime = v);
          AddTime("maxTimeEdit", "Max time:", viewModel.MaxTime, v => viewModel.MaxTime = v);
        }
        else
        {
          AddDate("minDateEdit", "Min date:", viewModel.MinDate, v => viewModel.MinDate = v);
          AddDate("maxDateEdit", "Max date:", viewModel.MaxDate, v => viewModel.MaxDate = v);
        }
        var distribution = new ComboBox { Name = "distributionEdit", DropDownStyle = ComboBoxStyle.DropDownList };
        distribution.Items.AddRange(Enum.GetValues(typeof(ValueDistributionMode)).Cast<object>().ToArray());
        AddRow("Distribution:", distribution);
        distribution.SelectedItem = viewModel.ValueDistributionMode;
        distribution.SelectedIndexChanged += (sender, e) => viewModel.ValueDistributionMode = (ValueDistributionMode)distribution.SelectedItem;
        var seed = new NumericUpDown { Name = "seedEdit", Maximum = int.MaxValue, Value = Math.Max(0, viewModel.SeedValue) };
        seed.ValueChanged += (sender, e) => viewModel.SeedValue = (int)seed.Value;
        AddRow("Seed:", seed);
      }
    }

    private void AddDate(string name, string caption, DateTime value, Action<DateTime> setValue)
    {
      var edit = new DateTimePicker
      {
        Name = name, Format = DateTimePickerFormat.Custom, CustomFormat = "yyyy-MM-dd HH:mm:ss", Width = 180,
        MinDate = viewModel.MinAllowedDate > DateTimePicker.MinimumDateTime ? viewModel.MinAllowedDate : DateTimePicker.MinimumDateTime,
        MaxDate = viewModel.MaxAllowedDate < DateTimePicker.MaximumDateTime ? viewModel.MaxAllowedDate : DateTimePicker.MaximumDateTime
      };
      edit.Value = value < edit.MinDate ? edit.MinDate : value > edit.MaxDate ? edit.MaxDate : value;
      edit.ValueChanged += (sender, e) => setValue(edit.Value);
      AddRow(caption, edit);
    }

    private void AddTime(string name, string caption, TimeSpan value, Action<TimeSpan> setValue)
    {
      var edit = new TextBox { Name = name, Width = 180, Text = value.ToString() };
      edit.Validated += (sender, e) =>
      {
        TimeSpan time;
        if (TimeSpan.TryParse(edit.Text, out time))
          setValue(time);
      };
      AddRow(caption, edit);
    }

    private void AddRow(string caption, Control control)
    {
      tlpLayoutPanel.Controls.Add(new Label { Text = caption, AutoSize = true, Anchor = AnchorStyles.Left });
      tlpLayoutPanel.Controls.Add(control);
    }
  }
}
