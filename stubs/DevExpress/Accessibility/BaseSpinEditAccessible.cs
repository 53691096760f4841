// Stand-in for DevExpress.Accessibility.BaseSpinEditAccessible (DevExpress is not served): the accessible object type registered for a spin or time editor.
namespace DevExpress.Accessibility
{
  public class BaseSpinEditAccessible : ButtonEditAccessible
  {
  }
}
