/*
 * Watches window messages on the current thread through a Windows hook and raises FocusChanged
 * each time a WM_SETFOCUS message passes through it. The constructor installs the hook at once, so
 * the event can fire from then until Dispose releases the hook handle. The callback reads each
 * message as a CWPSTRUCT and hands it to PreProcess. The next hook in the chain is called unless
 * preprocessing throws.
 */
using System;
using System.Runtime.InteropServices;

using Devart.Common;
using Devart.Shell;

namespace QWhale.Editor
{
  internal sealed class FocusChanger : IDisposable
  {
    private UnsafeNativeMethods.SafeHookHandle fHook;
    /// <summary>
    /// Kept in a field so the delegate handed to native code stays reachable for as long as the
    /// hook can call it.
    /// </summary>
    private UnsafeNativeMethods.Hook fDelegate;
    /// <summary>
    /// Set while a message is processed, so a nested call caused by a focus handler goes straight
    /// to the next hook instead of raising the event again.
    /// </summary>
    private bool fInCallbackProc = false;
    private bool disposed = false;

    public FocusChanger()
    {
      fDelegate = new UnsafeNativeMethods.Hook(CallbackProc);
      fHook = UnsafeNativeMethods.SetWindowsHookEx(4, fDelegate, IntPtr.Zero, UnsafeNativeMethods.GetCurrentThreadId());
    }

    public void Dispose()
    {
      if (!disposed)
      {
        fHook.Dispose();
        fHook = null;
        disposed = true;
      }
    }

    private int CallbackProc(int action, IntPtr wParam, IntPtr lParam)
    {
      int result = 0;
      bool callNextHook = true;

      if (action == UnsafeNativeMethods.HC_ACTION && !fInCallbackProc && lParam != IntPtr.Zero)
        try
        {
          fInCallbackProc = true;
          NativeMethods.CWPSTRUCT cwp = (NativeMethods.CWPSTRUCT)Marshal.PtrToStructure(lParam, typeof(NativeMethods.CWPSTRUCT));

          // A true result from PreProcess would stop the message here; as shown it always returns
          // false, so the next hook is called.
          callNextHook = !PreProcess(cwp);
        }
        catch (Exception e)
        {
          ServiceManager.HandleException(this, e);
          // A failure in a focus handler is reported and the chain is not continued, so the
          // callback returns -1 instead of 0.
          callNextHook = false;
        }
        finally
        {
          fInCallbackProc = false;
        }

      if (callNextHook)
        fHook.CallNextHook(action, wParam, lParam);
      else
        result = -1;

      return result;
    }

    private bool PreProcess(NativeMethods.CWPSTRUCT cwp)
    {
      if (cwp.message == UnsafeNativeMethods.WM_SETFOCUS)
        FocusGain();

      return false;
    }

    private EventHandler fFocusChanged;

    private void FocusGain()
    {
      if (fFocusChanged != null)
        fFocusChanged(this, EventArgs.Empty);
    }

    public event EventHandler FocusChanged
    {
      add
      {
        EventHandler newDelegate;
        EventHandler comparand;
        EventHandler oldDelegate = fFocusChanged;
        // Lock-free subscription: the loop retries whenever another thread replaced the delegate
        // between the read and the compare-exchange.
        do
        {
          comparand = oldDelegate;
          newDelegate = (EventHandler) Delegate.Combine(comparand, value);
          oldDelegate = System.Threading.Interlocked.CompareExchange(ref fFocusChanged, newDelegate, comparand);
        }
        while ((ReferenceEquals(oldDelegate, comparand) == false));
      }

      remove
      {
        EventHandler newDelegate;
        EventHandler comparand;
        EventHandler oldDelegate = fFocusChanged;
        do
        {
          comparand = oldDelegate;
          newDelegate = (EventHandler) Delegate.Remove(comparand, value);
          oldDelegate = System.Threading.Interlocked.CompareExchange(ref fFocusChanged, newDelegate, comparand);
        }
        while ((ReferenceEquals(oldDelegate, comparand) == false));
      }
    }
  }
}
