// Stand-in for DevExpress.Accessibility.PopupEditAccessible (DevExpress is not served): the accessible object type registered for a popup editor.
namespace DevExpress.Accessibility
{
  public class PopupEditAccessible : ButtonEditAccessible
  {
  }
}
