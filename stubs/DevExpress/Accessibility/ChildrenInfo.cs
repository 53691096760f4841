// Stand-in for DevExpress.Accessibility.ChildrenInfo (DevExpress is not served): how many children of a kind an accessible object has.
namespace DevExpress.Accessibility
{
  public class ChildrenInfo
  {
    public ChildrenInfo(ChildType type, int count)
    {
      Type = type;
      Count = count;
    }

    public ChildType Type { get; private set; }

    public int Count { get; private set; }
  }
}
