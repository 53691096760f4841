using System.Windows.Forms;

namespace Devart.SytaTor.DataGeneration.Views
{
  public class ConstantGeneratorView : UserControl
  {
  }
}
