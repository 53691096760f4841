using System.Collections.Generic;
using System.ComponentModel;

using DevExpress.Utils.Extensions;

namespace Devart.Shell.Core.Data
{
  public class TreeDataModel<T> : DataModel<T> where T : TreeModelObject
  {
    public TreeDataModel()
    {
    }

    /// <summary>
    /// Add current element to parent. Suitable for tree model.
    /// </summary>
    /// <param name="parent"></param>
    /// <param name="toAdd"></param>
    /// <remarks>This method must be thread-safe.</remarks>
    public virtual void Add( T parent, T toAdd )
    {
      BeginUpdate();
      try
      {
        toAdd.Parent = parent;
        base.Add(toAdd);
      }
      finally
      {
        EndUpdate();
      }
    }

    /// <summary>
    /// Add elements to target element. Usefull for tree model.
    /// </summary>
    /// <param name="parent"></param>
    /// <param name="toAdd"></param>
    /// <remarks>This method must be thread-safe.</remarks>
    public virtual void Add( T parent, IEnumerable<T> toAdd )
    {
      BeginUpdate();
      try
      {
        toAdd.ForEach(val => val.Parent = parent);
        base.Add(toAdd);
      }
      finally
      {
        EndUpdate();
      }
    }

    /// <summary>
    /// Remove single element. Suitable for tree model.
    /// </summary>
    /// <param name="toRemove"></param>
    /// <remarks>This method must be thread-safe.</remarks>
    public virtual void Remove( T toRemove, bool resetParent )
    {
      if ( resetParent )
      {
        BeginUpdate();
        try
        {
          base.Remove(toRemove);
          toRemove.Parent = null;
        }
        finally
        {
          EndUpdate();
        }
      }
      else
      {
        base.Remove(toRemove);
      }
    }

    /// <summary>
    /// Remove multiple elements. Suitable for tree model.
    /// </summary>
    /// <param name="toRemove"></param>
    /// <remarks>This method must be thread-safe.</remarks>
    public virtual void Remove( IEnumerable<T> toRemove, bool resetParent )
    {
      if ( resetParent )
      {
        BeginUpdate();
        try
        {
          base.Remove(toRemove);
          toRemove.ForEach(val => val.Parent = null);
        }
        finally
        {
          EndUpdate();
        }
      }
      else
      {
        base.Remove(toRemove);
      }
    }

    protected override void OnPropertyChanged( object sender, PropertyChangedEventArgs e )
    {
      switch ( e.PropertyName )
      {
        case "Parent":
          OnStructureChanged();
          break;
        default:
          base.OnPropertyChanged(sender, e);
          break;
      }
    }
  }
}
