// Stand-in for DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox (DevExpress is not served): where the item's image stands.
using DevExpress.Utils;

namespace DevExpress.XtraEditors.Repository
{
  public partial class RepositoryItemImageComboBox
  {
    public HorzAlignment GlyphAlignment { get; set; }
  }
}
