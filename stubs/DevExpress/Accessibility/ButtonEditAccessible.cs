// Stand-in for DevExpress.Accessibility.ButtonEditAccessible (DevExpress is not served): the accessible object type registered for a button editor.
namespace DevExpress.Accessibility
{
  public class ButtonEditAccessible : TextEditAccessible
  {
  }
}
