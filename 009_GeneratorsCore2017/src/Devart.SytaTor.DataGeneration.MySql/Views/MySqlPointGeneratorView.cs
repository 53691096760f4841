using System;
using System.Windows.Forms;
using DataGeneration.Support;

namespace Devart.SytaTor.DataGeneration.MySql.Views
{
  internal class MySqlPointGeneratorView : UserControl
  {
    private readonly TableLayoutPanel tlpLayoutPanel;
    private PointOptionsViewModel viewModel;

    public MySqlPointGeneratorView()
    {
      tlpLayoutPanel = new TableLayoutPanel { ColumnCount = 2, Dock = DockStyle.Fill, AutoSize = true };
      Controls.Add(tlpLayoutPanel);
    }

    public PointOptionsViewModel ViewModel
    {
      get { return viewModel; }
      set
      {
        viewModel = value;
        tlpLayoutPanel.Controls.Clear();
        AddSpin("Min X:", viewModel.GetMinAllowedX(), viewModel.GetMaxAllowedX(), viewModel.MinX, v => viewModel.MinX = v);
        AddSpin("Max X:", viewModel.GetMinAllowedX(), viewModel.GetMaxAllowedX(), viewModel.MaxX, v => viewModel.MaxX = v);
        AddSpin("Min Y:", viewModel.GetMinAllowedY(), viewModel.GetMaxAllowedY(), viewModel.MinY, v => viewModel.MinY = v);
        AddSpin("Max Y:", viewModel.GetMinAllowedY(), viewModel.GetMaxAllowedY(), viewModel.MaxY, v => viewModel.MaxY = v);
      }
    }

    protected void AddSpin(string caption, short minValue, short maxValue, short value, Action<short> setValue)
    {
      var spin = new NumericUpDown { Minimum = minValue, Maximum = maxValue, Value = Math.Max(minValue, Math.Min(maxValue, value)) };
      spin.ValueChanged += (sender, e) => setValue((short)spin.Value);
      tlpLayoutPanel.Controls.Add(new Label { Text = caption, AutoSize = true, Anchor = AnchorStyles.Left });
      tlpLayoutPanel.Controls.Add(spin);
    }
  }
}
