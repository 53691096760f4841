using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace Devart.SytaTor.DataGeneration.Views
{
  public class ConstantGeneratorView : UserControl
  {
    private readonly TableLayoutPanel tlpLayoutPanel;
    private ConstantGeneratorViewModel viewModel;

    public ConstantGeneratorView()
    {
      tlpLayoutPanel = new TableLayoutPanel { ColumnCount = 2, Dock = DockStyle.Fill, AutoSize = true };
      Controls.Add(tlpLayoutPanel);
    }

    public ConstantGeneratorViewModel ViewModel
    {
      get { return viewModel; }
      set
      {
        viewModel = value;
        tlpLayoutPanel.Controls.Clear();
        BaseEdit editor = viewModel.GetUserDefinedConstantControl();
        Control control = (Control)editor;
        control.Name = "constantEdit";
        control.Width = 200;
        if (viewModel.UserDefinedConstant != null && !(viewModel.UserDefinedConstant is byte[]))
          editor.EditValue = viewModel.UserDefinedConstant;
        control.Validated += (sender, e) => SetConstant(editor);
        if (control is NumericUpDown)
          ((NumericUpDown)control).ValueChanged += (sender, e) => SetConstant(editor);
        else if (control is DateTimePicker)
          ((DateTimePicker)control).ValueChanged += (sender, e) => SetConstant(editor);
        else if (control is ComboBox)
          ((ComboBox)control).SelectedIndexChanged += (sender, e) => SetConstant(editor);
        tlpLayoutPanel.Controls.Add(new Label { Text = "Constant:", AutoSize = true, Anchor = AnchorStyles.Left });
        tlpLayoutPanel.Controls.Add(control);
      }
    }

    private void SetConstant(BaseEdit editor)
    {
      viewModel.UserDefinedConstant = editor.EditValue;
    }
  }
}
