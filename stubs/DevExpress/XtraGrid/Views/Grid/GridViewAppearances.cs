// Stand-in for DevExpress.XtraGrid.Views.Grid.GridViewAppearances (DevExpress is not served): the appearance rows are drawn with.
using DevExpress.Utils;

namespace DevExpress.XtraGrid.Views.Grid
{
  public partial class GridViewAppearances
  {
    private readonly AppearanceObject row = new AppearanceObject { Font = System.Windows.Forms.Control.DefaultFont };

    public AppearanceObject Row
    {
      get { return row; }
    }
  }
}
