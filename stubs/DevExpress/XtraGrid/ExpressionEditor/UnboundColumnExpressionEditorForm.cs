// Stand-in for DevExpress.XtraGrid.ExpressionEditor.UnboundColumnExpressionEditorForm (DevExpress is not served): the expression editor of an unbound column.
using System.Windows.Forms;

namespace DevExpress.XtraGrid.ExpressionEditor
{
  public class UnboundColumnExpressionEditorForm : Form
  {
  }
}
