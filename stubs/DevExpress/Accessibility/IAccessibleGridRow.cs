// Stand-in for DevExpress.Accessibility.IAccessibleGridRow (DevExpress is not served): the accessible name of a grid or tree row.
namespace DevExpress.Accessibility
{
  public interface IAccessibleGridRow
  {
    string GetName();
  }
}
