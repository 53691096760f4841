// Stand-in for DevExpress.Accessibility.ToggleSwitchAccessible (DevExpress is not served): the accessible object type registered for a toggle switch.
namespace DevExpress.Accessibility
{
  public class ToggleSwitchAccessible : CheckEditAccessible
  {
  }
}
