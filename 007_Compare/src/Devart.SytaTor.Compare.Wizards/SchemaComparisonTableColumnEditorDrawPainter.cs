using DevExpress.XtraEditors.Drawing;

namespace Devart.SytaTor.Compare.Wizards
{
  internal class SchemaComparisonTableColumnEditorDrawPainter : ButtonEditPainter
  {
  }
}
