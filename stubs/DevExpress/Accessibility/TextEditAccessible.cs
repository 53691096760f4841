// Stand-in for DevExpress.Accessibility.TextEditAccessible (DevExpress is not served): the accessible object type registered for a text editor.
namespace DevExpress.Accessibility
{
  public class TextEditAccessible : BaseEditAccessible
  {
  }
}
