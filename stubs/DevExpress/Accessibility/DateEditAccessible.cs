// Stand-in for DevExpress.Accessibility.DateEditAccessible (DevExpress is not served): the accessible object type registered for a date editor.
namespace DevExpress.Accessibility
{
  public class DateEditAccessible : PopupEditAccessible
  {
  }
}
