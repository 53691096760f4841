// Stand-in for DevExpress.Accessibility.BaseEditAccessible (DevExpress is not served): the accessible object type registered for an editor.
namespace DevExpress.Accessibility
{
  public class BaseEditAccessible : BaseAccessible
  {
  }
}
