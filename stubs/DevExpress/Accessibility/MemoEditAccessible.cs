// Stand-in for DevExpress.Accessibility.MemoEditAccessible (DevExpress is not served): the accessible object type registered for a memo editor.
namespace DevExpress.Accessibility
{
  public class MemoEditAccessible : TextEditAccessible
  {
  }
}
