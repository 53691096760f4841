// Stand-in for DevExpress.XtraGrid.Views.Grid.GridView.LookAndFeel (DevExpress is not served): the view's look and feel.
using DevExpress.LookAndFeel;

namespace DevExpress.XtraGrid.Views.Grid
{
  public partial class GridView
  {
    private readonly UserLookAndFeel lookAndFeel = new UserLookAndFeel();

    public UserLookAndFeel LookAndFeel
    {
      get { return lookAndFeel; }
    }
  }
}
