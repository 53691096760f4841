using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.ViewInfo;

namespace Devart.SytaTor.Compare.Wizards
{
  public class SchemaComparisonColumnsViewInfo : ButtonEditViewInfo
  {
    public SchemaComparisonColumnsViewInfo(RepositoryItem item) : base(item)
    {
    }
  }
}
