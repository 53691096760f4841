using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace Devart.SytaTor.Controls
{
  public class SimpleHintPopupForm : ShowPopupWindowForm
  {
    private readonly LabelControl hintLabel = new LabelControl { Dock = DockStyle.Fill, Padding = new Padding(4) };

    public SimpleHintPopupForm()
    {
      Controls.Add(hintLabel);
    }

    public string HintText
    {
      get { return hintLabel.Text; }
      set { hintLabel.Text = value; }
    }
  }
}
