// Stand-in for DevExpress.XtraBars.BarOptions (DevExpress is not served): a bar's customization settings.
namespace DevExpress.XtraBars
{
  public class BarOptions
  {
    public bool AllowQuickCustomization { get; set; } = true;

    public bool DisableClose { get; set; }

    public bool DisableCustomization { get; set; }

    public bool DrawDragBorder { get; set; } = true;

    public bool UseWholeRow { get; set; }
  }
}
