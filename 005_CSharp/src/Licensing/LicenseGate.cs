/*
 * Coordinates a license check and the static events that follow it. GetLicenseInstance,
 * RegisterKey and RegisterData lock on LicenseStorage.ayv, call LicenseStorage.bcj, then call
 * RunInitializationHooks. On its first call, RunInitializationHooks reflects over an assembly to
 * invoke attribute-marked static methods; on each call it raises PrimaryTriggered. When
 * PrimaryTriggered or Validated has no subscriber yet, a 2000 ms timer polls until one arrives and
 * then raises the event once. SaveLicenseData persists key bytes to the license context and to
 * files, falling back to a second file when the first writes fail.
 */
namespace Licensing
{
  using ao;
  using aw;
  using bw;
  using Microsoft.Win32;
  using System;
  using System.ComponentModel;
  using System.IO;
  using System.Reflection;
  using System.Runtime.CompilerServices;
  using System.Threading;
  using Licensing2;

  internal class LicenseGate
  {
    /// <summary>
    /// Created in the static constructor and returned as is by GetLicenseInstance.
    /// </summary>
    private static LicenseInfo licenseInfo;
    /// <summary>
    /// GetLicenseInstance repeats the bcj check on every call while both this flag and
    /// LicenseFailed are false.
    /// </summary>
    internal static bool LicenseChecked;
    internal static bool LicenseFailed;
    /// <summary>
    /// Polling timer for PrimaryTriggered. It is non-null only while a raise is pending with no
    /// subscriber, and it is read and written under the LicenseStorage.ayv lock.
    /// </summary>
    internal static Timer PrimaryCheckTimer;
    /// <summary>
    /// Polling timer for Validated, handled the same way as PrimaryCheckTimer.
    /// </summary>
    internal static Timer RetryTimer;
    private static SimpleEventHandler primaryTriggeredHandler;
    private static SimpleEventHandler secondaryTriggeredHandler;
    private static ReadyHandler validatedHandler;
    private static ConnectionHandler connectionChangedHandler;
    /// <summary>
    /// Set before the reflection pass starts, so the pass runs at most once even if it throws
    /// partway.
    /// </summary>
    internal static bool InitializationHooksRun;
    public delegate void ReadyHandler();
    public delegate void ConnectionHandler(string connectionID);
    internal delegate void SimpleEventHandler();

    /// <summary>
    /// All four events use the same compare-and-swap loop instead of a lock, so subscribing never
    /// blocks on the LicenseStorage.ayv lock held by the raising methods.
    /// </summary>
    internal static event SimpleEventHandler PrimaryTriggered
    {
      add
      {
        SimpleEventHandler current = primaryTriggeredHandler;
        while (true)
        {
          SimpleEventHandler expected = current;
          SimpleEventHandler updated = (SimpleEventHandler) Delegate.Combine(expected, value);
          // CompareExchange returns the field's value from before the call. If another thread
          // swapped in a different list meanwhile, that value differs from expected, and the loop
          // retries against the newer list so no concurrent subscription is lost.
          current = Interlocked.CompareExchange<SimpleEventHandler>(ref primaryTriggeredHandler, updated, expected);
          if (ReferenceEquals(current, expected))
          {
            return;
          }
        }
      }
      remove
      {
        SimpleEventHandler current = primaryTriggeredHandler;
        while (true)
        {
          SimpleEventHandler expected = current;
          SimpleEventHandler updated = (SimpleEventHandler) Delegate.Remove(expected, value);
          current = Interlocked.CompareExchange<SimpleEventHandler>(ref primaryTriggeredHandler, updated, expected);
          if (ReferenceEquals(current, expected))
          {
            return;
          }
        }
      }
    }

    internal static event SimpleEventHandler SecondaryTriggered
    {
      add
      {
        SimpleEventHandler current = secondaryTriggeredHandler;
        while (true)
        {
          SimpleEventHandler expected = current;
          SimpleEventHandler updated = (SimpleEventHandler) Delegate.Combine(expected, value);
          current = Interlocked.CompareExchange<SimpleEventHandler>(ref secondaryTriggeredHandler, updated, expected);
          if (ReferenceEquals(current, expected))
          {
            return;
          }
        }
      }
      remove
      {
        SimpleEventHandler current = secondaryTriggeredHandler;
        while (true)
        {
          SimpleEventHandler expected = current;
          SimpleEventHandler updated = (SimpleEventHandler) Delegate.Remove(expected, value);
          current = Interlocked.CompareExchange<SimpleEventHandler>(ref secondaryTriggeredHandler, updated, expected);
          if (ReferenceEquals(current, expected))
          {
            return;
          }
        }
      }
    }

    public static event ReadyHandler Validated
    {
      add
      {
        ReadyHandler current = validatedHandler;
        while (true)
        {
          ReadyHandler expected = current;
          ReadyHandler updated = (ReadyHandler) Delegate.Combine(expected, value);
          current = Interlocked.CompareExchange<ReadyHandler>(ref validatedHandler, updated, expected);
          if (ReferenceEquals(current, expected))
          {
            return;
          }
        }
      }
      remove
      {
        ReadyHandler current = validatedHandler;
        while (true)
        {
          ReadyHandler expected = current;
          ReadyHandler updated = (ReadyHandler) Delegate.Remove(expected, value);
          current = Interlocked.CompareExchange<ReadyHandler>(ref validatedHandler, updated, expected);
          if (ReferenceEquals(current, expected))
          {
            return;
          }
        }
      }
    }

    public static event ConnectionHandler ConnectionChanged
    {
      add
      {
        ConnectionHandler current = connectionChangedHandler;
        while (true)
        {
          ConnectionHandler expected = current;
          ConnectionHandler updated = (ConnectionHandler) Delegate.Combine(expected, value);
          current = Interlocked.CompareExchange<ConnectionHandler>(ref connectionChangedHandler, updated, expected);
          if (ReferenceEquals(current, expected))
          {
            return;
          }
        }
      }
      remove
      {
        ConnectionHandler current = connectionChangedHandler;
        while (true)
        {
          ConnectionHandler expected = current;
          ConnectionHandler updated = (ConnectionHandler) Delegate.Remove(expected, value);
          current = Interlocked.CompareExchange<ConnectionHandler>(ref connectionChangedHandler, updated, expected);
          if (ReferenceEquals(current, expected))
          {
            return;
          }
        }
      }
    }

    /// <summary>
    /// Raises ConnectionChanged synchronously on the caller's thread; with no subscriber it does
    /// nothing.
    /// </summary>
    internal static void RaiseConnectionChanged(string connectionID)
    {
      if (connectionChangedHandler != null)
      {
        connectionChangedHandler(connectionID);
      }
    }

    /// <summary>
    /// Raises Validated now if anyone has subscribed. Otherwise it starts RetryTimer so the raise
    /// happens once a subscriber appears.
    /// </summary>
    internal static void TryNotifyReady()
    {
      bool lockTaken = false;
      object syncObject = null;
      try
      {
        Monitor.Enter(syncObject = LicenseStorage.ayv, ref lockTaken);
        if (validatedHandler != null)
        {
          if (RetryTimer != null)
          {
            // Change(-1, -1) stops the timer from firing again, and clearing the field lets a
            // later call start a fresh timer.
            RetryTimer.Change(-1, -1);
            RetryTimer = null;
          }
          // Handlers run while the lock is held. Monitor is reentrant, so a handler may call back
          // into the locking methods on this thread, while other threads wait.
          validatedHandler();
        }
        else if (RetryTimer == null)
        {
          // 0x7d0 is 2000 ms: the first tick comes after two seconds, then one every two seconds
          // until OnRetryTimer finds a subscriber. A second call while a timer exists starts no
          // new one.
          RetryTimer = new Timer(new TimerCallback(LicenseGate.OnRetryTimer), null, 0x7d0L, 0x7d0L);
        }
      }
      finally
      {
        if (lockTaken)
        {
          Monitor.Exit(syncObject);
        }
      }
    }

    internal static void OnRetryTimer(object e)
    {
      bool lockTaken = false;
      object syncObject = null;
      try
      {
        Monitor.Enter(syncObject = LicenseStorage.ayv, ref lockTaken);
        // Requiring RetryTimer to be non-null skips a tick that was already queued when
        // TryNotifyReady stopped the timer and raised Validated itself. That way Validated is
        // raised once per pending request.
        if ((validatedHandler != null) && (RetryTimer != null))
        {
          RetryTimer.Change(-1, -1);
          RetryTimer = null;
          validatedHandler();
        }
      }
      finally
      {
        if (lockTaken)
        {
          Monitor.Exit(syncObject);
        }
      }
    }

    /// <summary>
    /// Does nothing unless StringLookup.axb(260) is true. The reflection pass and the
    /// SecondaryTriggered raise happen only on the first call; the PrimaryTriggered raise or timer
    /// happens on every call.
    /// </summary>
    internal static void RunInitializationHooks()
    {
      object syncObject = null;
      if (StringLookup.axb(260))
      {
        if (!InitializationHooksRun)
        {
          InitializationHooksRun = true;
          if (secondaryTriggeredHandler != null)
          {
            secondaryTriggeredHandler();
          }
          string attributeName = StringLookup.axc(9486);
          string featureName = StringLookup.axc(9566);
          // Any exception, whether from reflection or from an invoked method, ends the whole scan
          // silently and leaves later types unvisited. Because the flag is already set, the scan
          // is not retried.
          try
          {
            // Scans every type in the assembly that contains the type resolved from this handle.
            Type[] types = Type.GetTypeFromHandle(y.gz.e53w34m968awCm9P85taUZe(33554568)).Assembly.GetTypes();
            for (int i = 0; i < types.Length; i++)
            {
              object[] customAttributes = types[i].GetCustomAttributes(false);
              bool flag = false;
              for (int k = 0; k < customAttributes.Length; k++)
              {
                // A type qualifies when any of its own attributes, not inherited ones, has the
                // looked-up full type name and Feature. The cast runs only after the name has
                // matched.
                if ((customAttributes[k].GetType().FullName == attributeName) && (((ObfuscationAttribute) customAttributes[k]).Feature == featureName))
                {
                  flag = true;
                  break;
                }
              }
              if (flag)
              {
                // GetMethods returns only public methods. Each one carrying a matching attribute
                // is invoked with a null target and no arguments, so it must be static and
                // parameterless or Invoke throws. A method with two matching attributes is invoked
                // twice.
                MethodInfo[] methods = types[i].GetMethods();
                int index = 0;
                while (index < methods.Length)
                {
                  MethodInfo info = methods[index];
                  customAttributes = info.GetCustomAttributes(false);
                  for (int j = 0; j < customAttributes.Length; j++)
                  {
                    if ((customAttributes[j].GetType().FullName == attributeName) && (((ObfuscationAttribute) customAttributes[j]).Feature == featureName))
                    {
                      info.Invoke(null, new object[0]);
                    }
                  }
                  index++;
                }
              }
            }
          }
          catch
          {
          }
        }
        // Same raise-or-poll pattern as TryNotifyReady, here with PrimaryCheckTimer and
        // OnPrimaryTimer.
        bool lockTaken = false;
        try
        {
          Monitor.Enter(syncObject = LicenseStorage.ayv, ref lockTaken);
          if (primaryTriggeredHandler != null)
          {
            if (PrimaryCheckTimer != null)
            {
              PrimaryCheckTimer.Change(-1, -1);
              PrimaryCheckTimer = null;
            }
            primaryTriggeredHandler();
          }
          else if (PrimaryCheckTimer == null)
          {
            PrimaryCheckTimer = new Timer(new TimerCallback(LicenseGate.OnPrimaryTimer), null, 0x7d0L, 0x7d0L);
          }
        }
        finally
        {
          if (lockTaken)
          {
            Monitor.Exit(syncObject);
          }
        }
      }
    }

    /// <summary>
    /// Timer callback: raises PrimaryTriggered once a subscriber exists and the timer is still
    /// current, then stops polling.
    /// </summary>
    internal static void OnPrimaryTimer(object e)
    {
      bool lockTaken = false;
      object syncObject = null;
      try
      {
        Monitor.Enter(syncObject = LicenseStorage.ayv, ref lockTaken);
        if ((primaryTriggeredHandler != null) && (PrimaryCheckTimer != null))
        {
          PrimaryCheckTimer.Change(-1, -1);
          PrimaryCheckTimer = null;
          primaryTriggeredHandler();
        }
      }
      finally
      {
        if (lockTaken)
        {
          Monitor.Exit(syncObject);
        }
      }
    }

    /// <summary>
    /// Returns licenseInfo under the shared lock. If neither outcome flag is set yet, it first runs
    /// LicenseStorage.bcj and RunInitializationHooks, so hook handlers run while this lock is held.
    /// </summary>
    [SpecialName]
    public static LicenseInfo GetLicenseInstance()
    {
      bool lockTaken = false;
      object syncObject = null;
      try
      {
        Monitor.Enter(syncObject = LicenseStorage.ayv, ref lockTaken);
        if (!LicenseChecked && !LicenseFailed)
        {
          new LicenseStorage().bcj(LicenseManager.CurrentContext, Type.GetTypeFromHandle(y.gz.e53w34m968awCm9P85taUZe(33554602)), null, true, false, false, false, "", "", null, false, false, false);
          RunInitializationHooks();
        }
        return licenseInfo;
      }
      finally
      {
        if (lockTaken)
        {
          Monitor.Exit(syncObject);
        }
      }
    }

    /// <summary>
    /// Converts the key string to bytes with LicenseStorage.bdg and saves both forms, which also
    /// writes the key file.
    /// </summary>
    public static void ActivateWithKey(string licenseKey)
    {
      SaveLicenseData(LicenseStorage.bdg(licenseKey), licenseKey);
    }

    /// <summary>
    /// Passing null for the string skips the key file.
    /// </summary>
    public static void ActivateWithData(byte[] licenseKey)
    {
      SaveLicenseData(licenseKey, null);
    }

    /// <summary>
    /// Does nothing unless StringLookup.axb(264) is true. Every failure is swallowed, so callers
    /// get no signal of what was stored.
    /// </summary>
    public static void SaveLicenseData(byte[] licenseKey, string licenseKeyStr)
    {
      if (StringLookup.axb(264))
      {
        try
        {
          LicenseContext currentContext = LicenseManager.CurrentContext;
          if (currentContext != null)
          {
            // Stores the bytes as Base64 in the current license context. A null licenseKey makes
            // Convert.ToBase64String throw, and the empty catch absorbs it.
            currentContext.SetSavedLicenseKey(Type.GetTypeFromHandle(y.gz.e53w34m968awCm9P85taUZe(33554561)), Convert.ToBase64String(licenseKey));
          }
        }
        catch
        {
        }
        // bbb, bbc and bbd each derive a path from this base: the primary file, the key file and
        // the fallback file.
        string targetPath = LicenseStorage.bbe(StringLookup.axc(730));
        try
        {
          string primaryPath = LicenseStorage.bbb(targetPath);
          LicenseStorage.bdh(primaryPath, licenseKey);
          if (licenseKeyStr != null)
          {
            string keyPath = LicenseStorage.bbc(targetPath);
            // The key file holds two lines: the key string, then the Base64 of StringLookup.axa
            // applied to the bytes.
            File.WriteAllLines(keyPath, new string[] { licenseKeyStr, Convert.ToBase64String(StringLookup.axa(licenseKey)) });
          }
        }
        catch (Exception)
        {
          // The fallback write runs if either the primary write or the key-file write threw. So
          // after a successful primary write, a failed key-file write still produces a fallback
          // copy.
          try
          {
            string fallbackPath = LicenseStorage.bbd(targetPath);
            LicenseStorage.bdh(fallbackPath, licenseKey);
          }
          catch
          {
          }
        }
      }
    }

    /// <summary>
    /// Returns LicenseStorage.azb as is, without locking and without running a check.
    /// </summary>
    public static byte[] GetLicenseBytes()
    {
      return LicenseStorage.azb;
    }

    /// <summary>
    /// Unlike GetLicenseInstance, runs bcj on every call regardless of LicenseChecked and
    /// LicenseFailed. It passes true as the fifth argument and driveLetter as the ninth.
    /// </summary>
    public static void RegisterKey(string driveLetter)
    {
      bool lockTaken = false;
      object syncObject = null;
      try
      {
        Monitor.Enter(syncObject = LicenseStorage.ayv, ref lockTaken);
        new LicenseStorage().bcj(LicenseManager.CurrentContext, Type.GetTypeFromHandle(y.gz.e53w34m968awCm9P85taUZe(33554606)), null, true, true, false, false, "", driveLetter, null, false, false, false);
        RunInitializationHooks();
      }
      finally
      {
        if (lockTaken)
        {
          Monitor.Exit(syncObject);
        }
      }
    }

    /// <summary>
    /// Same as RegisterKey, but with an empty ninth argument and targetModel as the tenth.
    /// </summary>
    public static void RegisterData(byte[] targetModel)
    {
      bool lockTaken = false;
      object syncObject = null;
      try
      {
        Monitor.Enter(syncObject = LicenseStorage.ayv, ref lockTaken);
        new LicenseStorage().bcj(LicenseManager.CurrentContext, Type.GetTypeFromHandle(y.gz.e53w34m968awCm9P85taUZe(33554606)), null, true, true, false, false, "", "", targetModel, false, false, false);
        RunInitializationHooks();
      }
      finally
      {
        if (lockTaken)
        {
          Monitor.Exit(syncObject);
        }
      }
    }

    public LicenseGate()
    {
      RuntimeInitializer.SLV0fFIsptsZtjvFft17();
    }

    /// <summary>
    /// Sets the initial state: no outcome flags set, no pending timers, and the initialization
    /// hooks not yet run.
    /// </summary>
    static LicenseGate()
    {
      RuntimeInitializer.SLV0fFIsptsZtjvFft17();
      licenseInfo = new LicenseInfo();
      LicenseChecked = false;
      LicenseFailed = false;
      PrimaryCheckTimer = null;
      RetryTimer = null;
      InitializationHooksRun = false;
    }
  }
}
