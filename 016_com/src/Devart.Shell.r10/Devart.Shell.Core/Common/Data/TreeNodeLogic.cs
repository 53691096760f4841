/*
 * Keeps a tree node's parent link and its parent's set of children in step, with each node owning
 * one instance of this logic. Add, Remove and Clear on a parent only reassign the children's
 * parents. The Parent setter on the child's logic runs SetParent, which moves the node between the
 * parents' children sets and then raises the node's parent-changed hook. When threadSafe is set,
 * the children set is locked for reads and writes.
 */
using System.Collections.Generic;
using System.Linq;

namespace Devart.Shell.Core.Data
{
  public class TreeNodeLogic<T> where T : class, ITreeNodeImplementation<T>
  {
    private readonly T _this;
    private readonly bool threadSafe;
    private T parent;
    /// <summary>
    /// Holds the nodes whose parent was last set to _this; only AddChild and RemoveChild change it,
    /// and each is called from a child's SetParent.
    /// </summary>
    private readonly HashSet<T> children;

    public TreeNodeLogic( T obj, bool threadSafe )
    {
      this._this = obj;
      this.threadSafe = threadSafe;
      _this = obj;
      children = new HashSet<T>();
    }

    public T Parent
    {
      get { return parent; }
      set
      {
        if ( !threadSafe )
        {
          SetParent(value);
        }
        else
        {
          // Locks this node's logic so that concurrent reassignments of the same node run one at a
          // time; each parent's children set is locked separately inside AddChild and RemoveChild.
          lock ( this )
          {
            SetParent(value);
          }
        }
      }
    }

    public int Count
    {
      get { return children.Count; }
    }

    public void Add( T child )
    {
      child.Logic.Parent = _this;
    }

    public bool Remove( T child )
    {
      // Membership is decided by the child's parent link, so a node under another parent makes
      // this return false and stay where it is.
      if ( Contains(child) )
      {
        child.Logic.Parent = null;
        return true;
      }
      return false;
    }

    public IReadOnlyCollection<T> GetChildren( Depth depth )
    {
      if ( depth == Depth.Single )
      {
        if ( !threadSafe )
        {
          // Returns a copy, so the caller's list does not change when the tree does.
          return children.ToList();
        }
        lock ( children )
        {
          return children.ToList();
        }
      }

      var retVal = new List<T>();
      // We used depth-first search algorithm. 
      _this.Traverse(val => { if ( !ReferenceEquals(val, _this) ) retVal.Add(val); return true; });
      return retVal;
    }

    public IEnumerator<T> GetEnumerator()
    {
      if ( !threadSafe )
      {
        // Enumerates the live set, which throws if a child is reassigned during enumeration; the
        // locked branch enumerates a snapshot instead.
        return children.GetEnumerator();
      }
      lock ( children )
      {
        return children.ToList().GetEnumerator();
      }
    }

    /// <summary>
    /// Remove all children
    /// </summary>
    public void Clear()
    {
      // Iterates a snapshot because each assignment below removes that child from children.
      foreach ( var child in GetChildren(Depth.Single) )
      {
        child.Parent = null;
      }
    }

    /// <summary>
    /// Determines whether the <see cref="TreeModelObject"/> collection contains a specific <see cref="TreeModelObject"/> item.
    /// </summary>
    /// <param name="item">The <see cref="TreeModelObject"/> which is determined of being included or not.</param>
    /// <returns><c>true</c> if the collection contains a specific item; otherwise <c>false</c>.</returns>
    public bool Contains( T item )
    {
      return ReferenceEquals(item.Parent, _this);
    }

    public void CopyTo( T[] array, int arrayIndex )
    {
      if ( !threadSafe )
      {
        children.CopyTo(array, arrayIndex);
        return;
      }
      lock ( children )
      {
        children.CopyTo(array, arrayIndex);
      }
    }

    private void SetParent( T value )
    {
      var prev = parent;
      // Assigning the current parent again returns here, so no hook fires twice.
      if ( ReferenceEquals(prev, value) )
      {
        return;
      }

      if ( prev != null )
      {
        // Remove from old parent
        prev.Logic.RemoveChild(_this);
      }

      parent = value;

      if ( value != null )
      {
        // Add to new parent
        value.Logic.AddChild(_this);
      }

      // Runs after both children sets are updated, so handlers see the node only under its new
      // parent.
      _this.OnParentChangedCore(prev, value);
    }

    private void AddChild( T child )
    {
      if ( !threadSafe )
      {
        AddCore(child);
        return;
      }
      lock ( children )
      {
        AddCore(child);
      }
    }

    private void AddCore( T child )
    {
      children.Add(child);
      _this.OnChildAddedCore(child);
    }

    private void RemoveChild( T child )
    {
      if ( !threadSafe )
      {
        RemoveCore(child);
        return;
      }
      lock ( children )
      {
        RemoveCore(child);
      }
    }

    private void RemoveCore( T child )
    {
      children.Remove(child);
      _this.OnChildRemovedCore(child);
    }
  }
}
