// Stand-in for DevExpress.XtraGrid.Menu.GridMenuImages (DevExpress is not served): the grid menus' images (blank).
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.XtraGrid.Menu
{
  public static class GridMenuImages
  {
    private static ImageList column;

    public static ImageList Column
    {
      get
      {
        if (column == null)
        {
          column = new ImageList();
          for (int i = 0; i < 8; i++)
            column.Images.Add(new Bitmap(16, 16));
        }
        return column;
      }
    }
  }
}
