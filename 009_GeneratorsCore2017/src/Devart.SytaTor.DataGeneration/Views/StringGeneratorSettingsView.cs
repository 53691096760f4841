using System;
using System.Windows.Forms;

namespace Devart.SytaTor.DataGeneration.Views
{
  public class StringGeneratorSettingsView : UserControl
  {
    private readonly TableLayoutPanel tlpLayoutPanel;
    private StringOptionsViewModel viewModel;

    public StringGeneratorSettingsView()
    {
      tlpLayoutPanel = new TableLayoutPanel { ColumnCount = 2, Dock = DockStyle.Fill, AutoSize = true };
      Controls.Add(tlpLayoutPanel);
    }

    public StringOptionsViewModel ViewModel
    {
      get { return viewModel; }
      set
      {
        viewModel = value;
        tlpLayoutPanel.Controls.Clear();
        AddSpin("minLengthEdit", "Min length:", viewModel.MaxAllowedLength, viewModel.MinLength, v => viewModel.MinLength = v);
        AddSpin("maxLengthEdit", "Max length:", viewModel.MaxAllowedLength, viewModel.MaxLength, v => viewModel.MaxLength = v);
        AddCheck("allowNullsEdit", "Nulls, %:", viewModel.AllowNulls, v => viewModel.AllowNulls = v);
        AddSpin("nullProportionEdit", string.Empty, 100, viewModel.NullProportion, v => viewModel.NullProportion = v);
        AddCheck("allowEmptyStringsEdit", "Empty strings, %:", viewModel.AllowEmptyStrings, v => viewModel.AllowEmptyStrings = v);
        AddSpin("emptyStringProportionEdit", string.Empty, 100, viewModel.EmptyStringProportion, v => viewModel.EmptyStringProportion = v);
        AddCheck("uniqueEdit", "Unique values", viewModel.Unique, v => viewModel.Unique = v);
        tlpLayoutPanel.Controls.Add(new Label());
        AddSpin("seedEdit", "Seed:", int.MaxValue, viewModel.SeedValue, v => viewModel.SeedValue = v);
      }
    }

    private void AddSpin(string name, string caption, int maxValue, int value, Action<int> setValue)
    {
      var spin = new NumericUpDown { Name = name, Maximum = maxValue, Value = Math.Max(0, Math.Min(maxValue, value)) };
      spin.ValueChanged += (sender, e) => setValue((int)spin.Value);
      if (caption.Length > 0)
        tlpLayoutPanel.Controls.Add(new Label { Text = caption, AutoSize = true, Anchor = AnchorStyles.Left });
      tlpLayoutPanel.Controls.Add(spin);
    }

    private void AddCheck(string name, string caption, bool value, Action<bool> setValue)
    {
      var check = new CheckBox { Name = name, Text = caption, AutoSize = true, Checked = value };
      check.CheckedChanged += (sender, e) => setValue(check.Checked);
      tlpLayoutPanel.Controls.Add(check);
    }
  }
}
