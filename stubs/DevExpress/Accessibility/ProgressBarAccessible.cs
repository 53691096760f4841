// Stand-in for DevExpress.Accessibility.ProgressBarAccessible (DevExpress is not served): the accessible object type registered for a progress bar.
namespace DevExpress.Accessibility
{
  public class ProgressBarAccessible : BaseEditAccessible
  {
  }
}
