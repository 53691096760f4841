using System;
using System.Linq;
using System.Windows.Forms;

namespace Devart.SytaTor.DataGeneration.Views
{
  public class EnumGeneratorView : UserControl
  {
    private readonly TableLayoutPanel tlpLayoutPanel;
    private EnumGeneratorOptionsViewModel viewModel;

    public EnumGeneratorView()
    {
      tlpLayoutPanel = new TableLayoutPanel { ColumnCount = 2, Dock = DockStyle.Fill, AutoSize = true };
      Controls.Add(tlpLayoutPanel);
    }

    public EnumGeneratorOptionsViewModel ViewModel
    {
      get { return viewModel; }
      set
      {
        viewModel = value;
        tlpLayoutPanel.Controls.Clear();
        var items = new TextBox { Name = "itemsEdit", Multiline = true, ScrollBars = ScrollBars.Vertical, Width = 240, Height = 100, Text = string.Join(Environment.NewLine, viewModel.Items) };
        items.Validated += (sender, e) => viewModel.Items = items.Lines.Where(l => l.Length > 0).ToList();
        tlpLayoutPanel.Controls.Add(new Label { Text = "Items, one a line:", AutoSize = true, Anchor = AnchorStyles.Left });
        tlpLayoutPanel.Controls.Add(items);
        var multiple = new CheckBox { Name = "multipleValuesEdit", Text = "Several items in a value", AutoSize = true, Checked = viewModel.MultipleValues };
        multiple.CheckedChanged += (sender, e) => viewModel.MultipleValues = multiple.Checked;
        tlpLayoutPanel.Controls.Add(multiple);
      }
    }
  }
}
