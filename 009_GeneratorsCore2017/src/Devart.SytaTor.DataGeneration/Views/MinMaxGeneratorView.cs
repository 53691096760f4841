using System;
using System.ComponentModel;
using System.Windows.Forms;
using Devart.SytaTor.DataGeneration.Interfaces;
using Devart.SytaTor.DataGeneration.Options;

namespace Devart.SytaTor.DataGeneration.Views
{
  public class MinMaxGeneratorView : UserControl, INotifyPropertyChanged
  {
    private readonly TableLayoutPanel tlpLayoutPanel;
    private IntegerGeneratorOptions options;

    public MinMaxGeneratorView()
    {
      tlpLayoutPanel = new TableLayoutPanel { ColumnCount = 2, Dock = DockStyle.Fill, AutoSize = true };
      Controls.Add(tlpLayoutPanel);
    }

    public event PropertyChangedEventHandler PropertyChanged;

    public IGeneratorOptions Options
    {
      get { return options; }
      set
      {
        options = (IntegerGeneratorOptions)value;
        tlpLayoutPanel.Controls.Clear();
        AddSpin("minValueEdit", "Min value:", options.MinValue, v => options.MinValue = v, "MinValue");
        AddSpin("maxValueEdit", "Max value:", options.MaxValue, v => options.MaxValue = v, "MaxValue");
        tlpLayoutPanel.Controls.Add(new Label { Text = "Allowed range:", AutoSize = true, Anchor = AnchorStyles.Left });
        tlpLayoutPanel.Controls.Add(new Label { Text = options.MinAllowedRange + " .. " + options.MaxAllowedRange, AutoSize = true, Anchor = AnchorStyles.Left });
      }
    }

    private void AddSpin(string name, string caption, long value, Action<long> setValue, string propertyName)
    {
      var spin = new NumericUpDown { Name = name, Width = 180, Minimum = options.MinAllowedRange, Maximum = options.MaxAllowedRange, Value = Math.Max(options.MinAllowedRange, Math.Min(options.MaxAllowedRange, value)) };
      spin.ValueChanged += (sender, e) =>
      {
        setValue((long)spin.Value);
        PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
      };
      tlpLayoutPanel.Controls.Add(new Label { Text = caption, AutoSize = true, Anchor = AnchorStyles.Left });
      tlpLayoutPanel.Controls.Add(spin);
    }
  }
}
