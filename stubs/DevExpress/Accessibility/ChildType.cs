// Stand-in for DevExpress.Accessibility.ChildType (DevExpress is not served): the kind of an accessible object's children.
namespace DevExpress.Accessibility
{
  public enum ChildType
  {
    Custom
  }
}
