// Stand-in for DevExpress.Utils.Drawing.DrawElementInfo (DevExpress is not served): an inner element of a header (its painter and layout).
namespace DevExpress.Utils.Drawing
{
  public class DrawElementInfo
  {
    public DrawElementInfo(ObjectPainter elementPainter, ObjectInfoArgs elementInfo)
    {
      ElementPainter = elementPainter;
      ElementInfo = elementInfo;
      Visible = true;
    }

    public ObjectPainter ElementPainter { get; private set; }

    public ObjectInfoArgs ElementInfo { get; private set; }

    public bool Visible { get; set; }
  }
}
