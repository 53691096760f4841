// Stand-in for DevExpress.Accessibility.BaseAccessible (DevExpress is not served): builds a control's or element's accessibility object from its name, role, state, value and children.
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.Accessibility
{
  public class BaseAccessible
  {
    private readonly List<BaseAccessible> children = new List<BaseAccessible>();
    private AccessibleObject accessible;

    public AccessibleObject Accessible
    {
      get { return accessible ?? (accessible = CreateAccessibleObject()); }
    }

    public virtual Rectangle ClientBounds
    {
      get { return Rectangle.Empty; }
    }

    public virtual int GetChildCount()
    {
      return children.Count;
    }

    protected virtual ChildrenInfo GetChildrenInfo()
    {
      return null;
    }

    protected void AddChild(BaseAccessible child)
    {
      children.Add(child);
    }

    public virtual string Value
    {
      get { return null; }
      set { }
    }

    protected List<BaseAccessible> Children
    {
      get { return children; }
    }

    internal List<BaseAccessible> ChildList
    {
      get { return children; }
    }

    protected virtual AccessibleObject CreateAccessibleObject()
    {
      return new BaseAccessibleObjectCore(this);
    }

    protected virtual string GetName()
    {
      return null;
    }

    protected virtual AccessibleRole GetRole()
    {
      return AccessibleRole.Default;
    }

    protected virtual AccessibleStates GetState()
    {
      return AccessibleStates.None;
    }

    protected virtual void OnChildrenCountChanged()
    {
    }

    internal string AccessibleName
    {
      get { return GetName(); }
    }

    internal AccessibleRole AccessibleRole
    {
      get { return GetRole(); }
    }

    internal AccessibleStates AccessibleState
    {
      get { return GetState(); }
    }

    internal void UpdateChildren()
    {
      OnChildrenCountChanged();
    }
  }
}
