// Stand-in for DevExpress.XtraGrid.Views.Grid.GridViewAppearances (DevExpress is not served): the appearance of the column headers.
using DevExpress.Utils;

namespace DevExpress.XtraGrid.Views.Grid
{
  public partial class GridViewAppearances
  {
    private readonly AppearanceObject headerPanel = new AppearanceObject { Font = System.Windows.Forms.Control.DefaultFont };

    public AppearanceObject HeaderPanel
    {
      get { return headerPanel; }
    }
  }
}
