/*
 * Makes a model object a node in a tree of its own kind by forwarding parent, child-collection and
 * enumeration members to a TreeNodeLogic built in each constructor. The explicit
 * ITreeNodeImplementation members expose that logic and relay child-added, child-removed and
 * parent-changed notifications to virtual hooks. A parent change is reported as a "Parent"
 * property change through OnPropertyChanged.
 */
using System.Collections;
using System.Collections.Generic;

namespace Devart.Shell.Core.Data
{
  public class TreeModelObject : ModelObject, ITreeModelObject, ITreeNodeImplementation<TreeModelObject>
  {
    private readonly TreeNodeLogic<TreeModelObject> treeNodeLogic;

    /// <summary>
    /// threadSafe is passed on to the node logic; this constructor takes its ID from ModelObject's
    /// counter.
    /// </summary>
    public TreeModelObject( bool threadSafe = false )
    {
      treeNodeLogic = new TreeNodeLogic<TreeModelObject>(this, threadSafe);
    }

    public TreeModelObject( long id, bool threadSafe = false ) : base(id)
    {
      treeNodeLogic = new TreeNodeLogic<TreeModelObject>(this, threadSafe);
    }

    /// <summary>
    /// Null for a root node; otherwise the parent's ID.
    /// </summary>
    public virtual long? ParentID
    {
      get { return Parent?.ID; }
    }

    public TreeModelObject Parent
    {
      get { return treeNodeLogic.Parent; }
      set { treeNodeLogic.Parent = value; }
    }

    public int Count
    {
      get { return treeNodeLogic.Count; }
    }

    /// <summary>
    /// Children can be added and removed, so the collection reports itself writable.
    /// </summary>
    public bool IsReadOnly
    {
      get { return false; }
    }

    public void Add( TreeModelObject item )
    {
      treeNodeLogic.Add(item);
    }

    public bool Remove( TreeModelObject item )
    {
      return treeNodeLogic.Remove(item);
    }

    public void Clear()
    {
      treeNodeLogic.Clear();
    }

    public bool Contains( TreeModelObject item )
    {
      return treeNodeLogic.Contains(item);
    }

    public void CopyTo( TreeModelObject[] array, int arrayIndex )
    {
      treeNodeLogic.CopyTo(array, arrayIndex);
    }

    /// <summary>
    /// Depth.Single is the default; the node logic decides how deeper levels are gathered.
    /// </summary>
    public IReadOnlyCollection<TreeModelObject> GetChildren( Depth depth = Depth.Single )
    {
      return treeNodeLogic.GetChildren(depth);
    }

    public IEnumerator<TreeModelObject> GetEnumerator()
    {
      return treeNodeLogic.GetEnumerator();
    }

    IEnumerator IEnumerable.GetEnumerator()
    {
      return GetEnumerator();
    }

    protected virtual void OnChildAdded( TreeModelObject added )
    {
    }

    protected virtual void OnChildRemoved( TreeModelObject removed )
    {
    }

    /// <summary>
    /// Overrides that skip the base call drop the "Parent" notification that TreeDataModel turns
    /// into a structure change.
    /// </summary>
    protected virtual void OnParentChanged( TreeModelObject previous, TreeModelObject current )
    {
      OnPropertyChanged("Parent");
    }

    TreeNodeLogic<TreeModelObject> ITreeNodeImplementation<TreeModelObject>.Logic
    {
      get { return treeNodeLogic; }
    }

    void ITreeNodeImplementation<TreeModelObject>.OnChildAddedCore( TreeModelObject added )
    {
      OnChildAdded(added);
    }

    void ITreeNodeImplementation<TreeModelObject>.OnChildRemovedCore( TreeModelObject removed )
    {
      OnChildRemoved(removed);
    }

    void ITreeNodeImplementation<TreeModelObject>.OnParentChangedCore( TreeModelObject previous, TreeModelObject current )
    {
      OnParentChanged(previous, current);
    }
  }
}
