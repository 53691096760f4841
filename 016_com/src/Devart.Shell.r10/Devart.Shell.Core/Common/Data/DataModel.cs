using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Threading;
using DevExpress.Utils.Extensions;
using Devart.Shell.Core.Interfaces;

namespace Devart.Shell.Core.Data
{
  public class DataModel<T> : IDataModel, IUpdatable, IDisposable where T : ModelObject
  {
    private readonly object lockObj = new object();
    private readonly HashSet<T> addedElements = new HashSet<T>();
    private readonly HashSet<T> removedElements = new HashSet<T>();
    private readonly Lazy<List<T>> lazyList;
    private bool isStateChanged;
    private bool isStructureChanged;
    private int updatesCountA;

    private EventHandler eventHandlerStructureChanged;
    private EventHandler eventHandlerStateChanged;

    /// <summary>
    /// Structure has been changed. Some elements were added or removed.
    /// </summary>
    public event EventHandler StructureChanged
    {
      add { eventHandlerStructureChanged += value; }
      remove { eventHandlerStructureChanged -= value; }
    }

    /// <summary>
    /// In structure some elements has been changed.
    /// </summary>
    public event EventHandler StateChanged
    {
      add { eventHandlerStateChanged += value; }
      remove { eventHandlerStateChanged -= value; }
    }

    public DataModel()
    {
      lazyList = new Lazy<List<T>>(CreateList);
    }

    public object DataSource
    {
      get { return lazyList.Value; }
    }

    public void Dispose()
    {
      if ( lazyList.IsValueCreated )
      {
        lazyList.Value.ForEach(DetachElement);
        lazyList.Value.Clear();
      }
    }

    #region Interface methods

    /// <summary>
    /// Add single element. Suitable for non-tree model.
    /// </summary>
    /// <param name="toAdd"></param>
    /// <remarks>This method must be thread-safe.</remarks>
    public virtual void Add( T toAdd )
    {
      lock ( lockObj )
      {
        if ( removedElements.Remove(toAdd) )
        {
          return;
        }
        if ( addedElements.Add(toAdd) )
        {
          OnStructureChanged();
        }
      }
    }

    /// <summary>
    /// Add multiple elements. Suitable for non-tree model.
    /// </summary>
    /// <param name="toAdd"></param>
    /// <remarks>This method must be thread-safe.</remarks>
    public virtual void Add( IEnumerable<T> toAdd )
    {
      BeginUpdate();
      try
      {
        toAdd.ForEach(Add);
      }
      finally
      {
        EndUpdate();
      }
    }

    /// <summary>
    /// Remove single element. Suitable for non-tree model.
    /// </summary>
    /// <param name="toRemove"></param>
    /// <remarks>This method must be thread-safe.</remarks>
    public virtual void Remove( T toRemove )
    {
      lock ( lockObj )
      {
        if ( addedElements.Remove(toRemove) )
        {
          return;
        }
        if ( removedElements.Add(toRemove) )
        {
          OnStructureChanged();
        }
      }
    }

    /// <summary>
    /// Remove multiple elements. Suitable for non-tree model.
    /// </summary>
    /// <param name="toRemove"></param>
    /// <remarks>This method must be thread-safe.</remarks>
    public virtual void Remove( IEnumerable<T> toRemove )
    {
      BeginUpdate();
      try
      {
        toRemove.ForEach(Remove);
      }
      finally
      {
        EndUpdate();
      }
    }

    /// <summary>
    /// Clear all elements.
    /// </summary>
    /// <remarks>This method must be thread-safe.</remarks>
    public virtual void Clear()
    {
      BeginUpdate();
      try
      {
        lock ( lockObj )
        {
          addedElements.Clear();
          if ( lazyList.IsValueCreated )
          {
            lazyList.Value.ForEach(element => removedElements.Add(element));
            OnStructureChanged();
          }
        }
      }
      finally
      {
        EndUpdate();
      }
    }
    #endregion Interface methods

    #region Updates
    public void BeginUpdate()
    {
      if ( Interlocked.Increment(ref updatesCountA) == 1 )
      {
        OnBeginUpdate();
      }
    }

    public void EndUpdate()
    {
      if ( Interlocked.Decrement(ref updatesCountA) == 0 )
      {
        OnEndUpdate();
      }
    }
    #endregion Updates

    #region State modification methods

    protected virtual void OnBeginUpdate()
    {
    }

    protected virtual void OnEndUpdate()
    {
      if ( isStateChanged || isStructureChanged )
      {
        Synchronize();
      }
    }

    protected virtual void OnPropertyChanged( Object sender, PropertyChangedEventArgs e )
    {
      OnStateChanged();
    }

    /// <summary>
    /// Elements list has been changed (added, removed, replaced) but structure itself was not changed.
    /// </summary>
    protected virtual void OnStateChanged()
    {
      isStateChanged = true;
      if ( updatesCountA == 0 )
      {
        Synchronize();
      }
    }

    /// <summary>
    /// Some elements has been added or removed - change in list structure.
    /// </summary>
    protected virtual void OnStructureChanged()
    {
      isStructureChanged = true;
      if ( updatesCountA == 0 )
      {
        Synchronize();
      }
    }
    #endregion State modification methods

    /// <summary>
    /// Synchronize local data list with Data Layer object list
    /// </summary>
    private void Synchronize()
    {
      if ( !lazyList.IsValueCreated )
      {
        return;
      }
      var dispatch = ServiceManager.SyncInvoke;
      if ( dispatch == null )
      {
        return;
      }
      dispatch.InvokeIfRequired(Process, false);
    }

    /// <summary>
    /// Change main list elements following to the change in model.
    /// After changing of the main list, call OnStateChanged or/and OnStructureChanged method.
    /// </summary>
    private void Process()
    {
      bool propertyChanged = isStateChanged;
      bool structureChanged = isStructureChanged;
      if ( propertyChanged )
      {
        isStateChanged = false;
      }
      if ( structureChanged )
      {
        isStructureChanged = false;
      }
      structureChanged |= addedElements.Count > 0 || removedElements.Count > 0;
      lock ( lockObj )
      {
        int foundIndex = 0;
        // Remove elements
        for ( int i = lazyList.Value.Count - 1; i >= 0; i-- )
        {
          T element = lazyList.Value[i];
          // Remove element from addEntities list because it already exists in list
          if ( addedElements.Contains(element) )
          {
            addedElements.Remove(element);
          }
          // Remove element from removeEntities list because it is not exists in current list
          if ( removedElements.Contains(element) )
          {
            element.PropertyChanged -= OnPropertyChanged;
            ++foundIndex;
            if ( i == 0 )
            {
              lazyList.Value.RemoveRange(0, foundIndex);
            }
          }
          else
          {
            // Found a block of sequential elements what should be removed and their count is foundIndex
            if ( foundIndex > 0 )
            {
              lazyList.Value.RemoveRange(i + 1, foundIndex);
              foundIndex = 0;
            }
          }
        }
        removedElements.Clear();
        // Attach new elements
        addedElements.ForEach(AttachElement);
        lazyList.Value.AddRange(addedElements);
        addedElements.Clear();
      }
      if ( structureChanged )
      {
        eventHandlerStructureChanged?.Invoke(this, EventArgs.Empty);
      }
      else if ( propertyChanged )
      {
        eventHandlerStateChanged?.Invoke(this, EventArgs.Empty);
      }
    }

    private List<T> CreateList()
    {
      lock ( lockObj )
      {
        isStateChanged = false;
        isStructureChanged = false;

        addedElements.ForEach(AttachElement);
        var list = new List<T>(addedElements);
        addedElements.Clear();
        return list;
      }
    }

    private void AttachElement( T element )
    {
      element.PropertyChanged += OnPropertyChanged;
    }

    private void DetachElement( T element )
    {
      element.PropertyChanged -= OnPropertyChanged;
    }
  }
}
