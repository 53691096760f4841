/*
 * Runs delegates on the thread that built the dispatcher, through a hidden message-only control
 * whose handle is created in the constructor. Invoke and BeginInvoke marshal directly to that
 * control when no one listens to Invoking or Invoked. Otherwise they send Invocation, which raises
 * both events around the call. Invocation's argument travels in a one-element array holding an
 * InvokeInfo, and these arrays are pooled in a 16-slot cache that GetInvokeInfo takes from and
 * ReleaseInfo refills. After Dispose, the marshalling members throw ObjectDisposedException.
 */
using System;
using System.ComponentModel;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;

using Devart.Common;

namespace Devart.Shell.Core.Dispatch
{
  // Summary:
  //
  //     Summary description for WinFormsDispatcher.
  public sealed class WinFormsDispatcher : IDispatcher, ISynchronizeInvoke, IDisposable
  {
    /// <summary>
    /// Hidden control that does the marshalling; it is null once disposed, which is what IsDisposed
    /// checks.
    /// </summary>
    private SynchronisationUnit Unit;
    /// <summary>
    /// Kept in a field so every event-raising call reuses one delegate bound to Invocation.
    /// </summary>
    private InvokeDelegate @delegate;
    /// <summary>
    /// Pool of holder arrays, each an object[] whose element 0 is an InvokeInfo; the array is also
    /// the pool's lock.
    /// </summary>
    private Object[] cache;
    /// <summary>
    /// Number of non-null slots in cache, changed only under the cache lock.
    /// </summary>
    private int cacheCount;

    /// <summary>
    /// Event handles before caller invocation
    /// </summary>
    public event EventHandler<SyncInvokeEventArgs> Invoking;

    /// <summary>
    /// Event handles after caller invocation.
    /// Uses helper for track any exceptions.
    /// </summary>
    public event EventHandler<SyncInvokeCompleteEventArgs> Invoked;

    public WinFormsDispatcher()
    {
      Unit = new SynchronisationUnit();
      // Forces the handle to be created now, binding the control to the constructing thread so
      // InvokeRequired is true on any other thread.
      Unit.CreateControl();
      @delegate = Invocation;
      cache = new Object[16];
    }

    public void Dispose()
    {
      Unit?.Dispose();
      Unit = null;
    }

    public bool InvokeRequired
    {
      get
      {
        if ( IsDisposed )
        {
          throw new ObjectDisposedException("SynchronizeInvokeEx");
        }
        return Unit.InvokeRequired;
      }
    }

    [Obsolete("BeginInvoke is depricated. Need use Invoke<T>(Func<T> action)")]
    public IAsyncResult BeginInvoke( Delegate method, Object[] args )
    {
      if ( IsDisposed )
      {
        throw new ObjectDisposedException("SynchronizeInvokeEx");
      }
      if ( Invoking == null && Invoked == null )
      {
        // Without listeners the call is wrapped in Call, which traces and rethrows failures on the
        // control's thread.
        return Unit.BeginInvoke(new Action(() => Call(method, args)), null);
      }
      // The holder array is the argument list, so Invocation receives its InvokeInfo as its single
      // parameter.
      return Unit.BeginInvoke(@delegate, GetInvokeInfo(method, args));
    }

    public Object EndInvoke(IAsyncResult result)
    {
      if ( Unit == null )
      {
        throw new ObjectDisposedException("SynchronizeInvokeEx");
      }
      return Unit.EndInvoke(result);
    }

    public bool IsDisposed
    {
      get { return Unit == null; }
    }

    public Object Invoke(Delegate method, Object[] args)
    {
      if ( Unit == null )
      {
        throw new ObjectDisposedException("SynchronizeInvokeEx");
      }
      if ( Invoking == null && Invoked == null )
      {
        return Unit.Invoke(method, args);
      }
      return Unit.Invoke(@delegate, GetInvokeInfo(method, args));
    }

    public void InvokeIfRequired( Action action )
    {
      if ( InvokeRequired )
      {
        Invoke(action, null);
        return;
      }
      // Already on the control's thread, so the action runs inline; from any other thread, Invoke
      // blocks until the action has run.
      action();
    }

    private Object Invocation(InvokeInfo info)
    {
      if ( Invoking != null )
      {
        Invoking(this, new SyncInvokeEventArgs(info.Thread, info.Method, info.Args));
      }
      Exception exception = null;
      try
      {
        // The finally block frees the InvokeInfo whether or not the call throws, so the holder
        // returns to the pool after Invoked has seen any exception.
        return info.Method.DynamicInvoke(info.Args);
      }
      catch ( Exception ex )
      {
        exception = ex;
        throw;
      }
      finally
      {
        if ( Invoked != null )
        {
          Invoked(this, new SyncInvokeCompleteEventArgs(info.Thread, info.Method, info.Args, exception));
        }
        info.Free();
      }
    }

    private sealed class SynchronisationUnit : Control
    {
      protected override void OnHandleCreated( EventArgs e )
      {
        base.OnHandleCreated(e);
        // Reparents the handle under a message-only window, so the control is never shown and only
        // processes messages.
        UnsafeNativeMethods.SetParent(Handle, NativeMethods.HWND_MESSAGE);
      }
    }

    private sealed class InvokeInfo
    {
      public Thread Thread;
      public Delegate Method;
      public Object[] Args;
      /// <summary>
      /// Back-reference to the array that carries this InvokeInfo, so Free can return that same
      /// array to the pool.
      /// </summary>
      public Object[] Declarer;

      private WinFormsDispatcher dispatcher;

      public InvokeInfo(WinFormsDispatcher dispatcher, Delegate method, Object[] args)
      {
        Thread = Thread.CurrentThread;
        Method = method;
        Args = args;
        this.dispatcher = dispatcher;
      }

      public void Free()
      {
        // Clears references so a pooled holder keeps no delegate or arguments alive.
        Thread = null;
        Method = null;
        if ( Args != null )
        {
          Args = null;
        }
        dispatcher.ReleaseInfo(Declarer);
      }
    }

    private void ReleaseInfo(object[] toRelease)
    {
      lock ( cache )
      {
        if ( cacheCount != 16 )
        {
          for ( Int32 i = 0; i < 16; i++ )
          {
            if ( cache[i] == null )
            {
              cache[i] = toRelease;
              ++cacheCount;
              return;
            }
          }
          return;
        }

        // With a full pool, a holder replaces a slot only if it has survived a collection and the
        // slot holds a younger object. For example, releasing a gen-2 holder into slots of gens 1
        // and 0 picks the gen-0 slot and stops, while a gen-0 holder is dropped.
        var generation = GC.GetGeneration(toRelease);
        if ( generation > 0 )
        {
          int index = -1;
          int minGen = 10;
          for ( int i = 0; i < 16; i++ )
          {
            int gen = GC.GetGeneration(cache[i]);
            if ( generation > gen && gen < minGen )
            {
              index = i;
              minGen = gen;

              if ( minGen == 0 )
              {
                break;
              }
            }
          }
          if ( index >= 0 )
          {
            cache[index] = toRelease;
          }
        }
      }
    }

    private object[] GetInvokeInfo(Delegate method, object[] args)
    {
      InvokeInfo wrapper = null;
      object[] retval = null;
      lock ( cache )
      {
        // Takes the first pooled holder and empties its slot; its fields are refilled outside the
        // lock because only this caller now holds it.
        if ( cacheCount > 0 )
        {
          for ( int i = 0; i < 16; ++i )
          {
            if ( cache[i] != null )
            {
              retval = (object[])cache[i];
              wrapper = (InvokeInfo)retval[0];
              cache[i] = null;
              --cacheCount;
              break;
            }
          }
        }
      }
      if ( wrapper == null )
      {
        wrapper = new InvokeInfo(this, method, args);
        retval = new object[] { wrapper };
        wrapper.Declarer = retval;
      }
      else
      {
        wrapper.Thread = Thread.CurrentThread;
        wrapper.Method = method;
        wrapper.Args = args;
      }
      return retval;
    }

    private delegate Object InvokeDelegate( InvokeInfo info );

    private void Call( Delegate method, Object[] args )
    {
      try
      {
        method.DynamicInvoke(args);
      }
      catch ( Exception ex )
      {
        Devart.Shell.Common.Tracer.WriteException(ex);
        // A wrong argument count is rethrown as ArgumentException naming the declaring type, the
        // method and both counts.
        if ( ex is TargetParameterCountException )
        {
          throw new ArgumentException(string.Format("Type: {0},", method.Method.DeclaringType) +
                                      " Method: " + method.Method.Name + ", " +
                                      string.Format(" Method args count: {0},", method.Method.GetParameters().Length) +
                                      string.Format(" Current args count: {0}", (args?.Length ?? 0)));
        }
        throw;
      }
    }
  }
}
