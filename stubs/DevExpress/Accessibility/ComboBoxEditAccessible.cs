// Stand-in for DevExpress.Accessibility.ComboBoxEditAccessible (DevExpress is not served): the accessible object type registered for a combo box editor.
namespace DevExpress.Accessibility
{
  public class ComboBoxEditAccessible : PopupEditAccessible
  {
  }
}
