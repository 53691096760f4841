// Stand-in for DevExpress.Accessibility.CheckEditAccessible (DevExpress is not served): the accessible object type registered for a check editor.
namespace DevExpress.Accessibility
{
  public class CheckEditAccessible : BaseEditAccessible
  {
  }
}
