// Stand-in for DevExpress.Accessibility.BaseAccessibleObjectCore (DevExpress is not served): the accessibility object that reads its owner accessible.
using System.Windows.Forms;

namespace DevExpress.Accessibility
{
  public class BaseAccessibleObjectCore : AccessibleObject
  {
    private readonly BaseAccessible owner;

    public BaseAccessibleObjectCore(BaseAccessible owner)
    {
      this.owner = owner;
    }

    public override string Name
    {
      get { return owner.AccessibleName; }
    }

    public override AccessibleRole Role
    {
      get { return owner.AccessibleRole; }
    }

    public override AccessibleStates State
    {
      get { return owner.AccessibleState; }
    }

    public override string Value
    {
      get { return owner.Value; }
      set { owner.Value = value; }
    }

    public override int GetChildCount()
    {
      return owner.ChildList.Count;
    }

    public override AccessibleObject GetChild(int index)
    {
      return index >= 0 && index < owner.ChildList.Count ? owner.ChildList[index].Accessible : null;
    }
  }
}
