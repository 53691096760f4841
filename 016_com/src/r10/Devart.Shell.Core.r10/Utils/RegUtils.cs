/*
 * Saves and restores window layout, rectangles, folder paths and whole key trees in the current
 * user's registry hive. Window layout is stored as named values: position, size, state, and the
 * monitor id and resolution at save time. Loading first compares the stored monitor data with the
 * current screens and skips restoring when they differ. A restored position is clamped into the
 * bounding box of all screens' working areas. The window and rectangle methods open and close
 * their own key, and optional callbacks get the open key to read or write extra values. The
 * window, rectangle and key-copy methods trace exceptions instead of throwing them.
 */
using System;
using System.Globalization;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Drawing;
using System.Collections.Generic;

using Devart.Common;
using Microsoft.Win32;

namespace Devart.Shell.Common.Utils {
  public class RegUtils {
    /// <summary>
    /// Value names under each layout key; load and save must use the same names. ScreenName,
    /// ScreenWidth and ScreenHeight are read back only to detect a changed monitor setup.
    /// </summary>
    public const String Left = "Left",
                        Top = "Top",
                        Width = "Width",
                        Height = "Height",
                        State = "State",
                        ScreenName = "ScreenName",
                        ScreenWidth = "ScreenWidth",
                        ScreenHeight = "ScreenHeight";

    /// <summary>
    /// Callback that receives the still-open layout key so a caller can save or load extra values;
    /// the key is closed right after it returns.
    /// </summary>
    public delegate void RegistryInfoHandler(RegistryKey key);

    /// <summary>
    /// Restores a window layout and applies defaultWindowState when nothing is restored; returns
    /// false only when no key could be opened.
    /// </summary>
    public static Boolean LoadRegistryWindowInfo(string keyToOpen, Form form, LayoutInfo layoutInfo, FormWindowState defaultWindowState) {
      return LoadRegistryWindowInfoStrictCheck(keyToOpen, form, layoutInfo, null, defaultWindowState);
    }
    public static Boolean LoadRegistryWindowInfo(string keyToOpen, Form form, LayoutInfo layoutInfo) {
      return LoadRegistryWindowInfo(keyToOpen, form, layoutInfo, (RegistryInfoHandler)null);
    }
    /// <summary>
    /// Uses the form's current state as the fallback, so with no stored layout the state stays as
    /// it is.
    /// </summary>
    public static Boolean LoadRegistryWindowInfo(string keyToOpen, Form form, LayoutInfo layoutInfo, RegistryInfoHandler loadAdditionalInfo) {
      return LoadRegistryWindowInfoStrictCheck(keyToOpen, form, layoutInfo, loadAdditionalInfo, form.WindowState);
    }
    public static void SaveRegistryWindowInfo(string keyToOpen, Form form, LayoutInfo layoutInfo) {
      SaveRegistryWindowInfo(keyToOpen, form, layoutInfo, null);
    }
    public static void SaveRegistryWindowInfo(string keyToOpen, Form form, LayoutInfo layoutInfo, RegistryInfoHandler saveAdditionalInfo) {
      SaveRegistryWindowInfo(keyToOpen, form, layoutInfo, 1.0f,1.0f, saveAdditionalInfo);
    }
    /// <summary>
    /// scaleX and scaleY divide the stored width and height, e.g. 1500 px at scale 1.5 is stored as
    /// 1000; position is stored unscaled. Exceptions are traced against the form and the key is
    /// closed in finally.
    /// </summary>
    public static void SaveRegistryWindowInfo(string keyToOpen, Form form, LayoutInfo layoutInfo, float scaleX, float scaleY, RegistryInfoHandler saveAdditionalInfo) {
       RegistryKey regKey = null;
      try {
        // Opens for writing, creating the key if it is missing (see OpenRegKey).
        regKey = OpenRegKey(keyToOpen, false);
        SaveRegistryWindowInfoInternal(regKey, form, layoutInfo, scaleX, scaleY);
        if (saveAdditionalInfo != null)
          saveAdditionalInfo(regKey);
      }
      catch (Exception exception) {
        ServiceManager.TraceException(form, exception);
      }
      finally {
        if (regKey != null)
          regKey.Close();
      }
    }

    /// <summary>
    /// Writes the rectangle as four integer values that LoadRegistryRectInfo reads back; errors are
    /// traced, not thrown.
    /// </summary>
    public static void SaveRegistryRectInfo(string keyToOpen, Rectangle rect) {
      RegistryKey regKey = null;
      try {
        regKey = OpenRegKey(keyToOpen, false);
        regKey.SetValue(Left, rect.Left);
        regKey.SetValue(Top, rect.Top);
        regKey.SetValue(Width, rect.Width);
        regKey.SetValue(Height, rect.Height);
      }
      catch (Exception ex) {
         ServiceManager.TraceException(null, ex);
      }
      finally {
        if (regKey != null)
          regKey.Close();
      }
    }

    /// <summary>
    /// Fields keep their current values when the key or a value is missing, so the passed rect
    /// doubles as the default.
    /// </summary>
    public static void LoadRegistryRectInfo(string keyToOpen, ref Rectangle rect) {
      RegistryKey regKey = null;
      try {
        regKey = OpenRegKey(keyToOpen, true);
        if (regKey != null) {
          // The (int) cast expects integer values as written by SaveRegistryRectInfo; any other
          // stored kind throws into the catch, leaving earlier fields already updated.
          rect.X = (int)regKey.GetValue(Left, rect.Left);
          rect.Y = (int)regKey.GetValue(Top, rect.Top);
          rect.Width = (int)regKey.GetValue(Width, rect.Width);
          rect.Height = (int)regKey.GetValue(Height, rect.Height);
          // A copy is intersected because Intersect changes the rectangle it is called on. Only
          // the primary screen counts: if less than 10 px of width or no height lies on it, the
          // location moves to (0,0) and the size is kept. For example, X=3000 on a 1920-wide
          // primary screen gives an empty intersection.
          var screen = new Rectangle(rect.Left, rect.Top, rect.Width, rect.Height);
          screen.Intersect(Screen.PrimaryScreen.Bounds);
          if (screen.Width < 10 || screen.Height == 0)
            rect.Location = new Point(0, 0);
        }
      }
      catch (Exception ex) {
     
        ServiceManager.TraceException(null, ex);
      }
      finally {
        if (regKey != null)
          regKey.Close();
      }
    }
    /// <summary>
    /// Reads the Documents folder setting and falls back to the personal folder; by default an
    /// empty stored value also falls back.
    /// </summary>
    public static string GetApplicationDocumentsDirectory(bool checkRegValEmpty = true) {
      return GetDirectoryFromRegistry(FileUtils.PersonalFolder,"Documents", checkRegValEmpty);
    }

    /// <summary>
    /// Reads a value under the shell's registry root plus Folders\ in the current user hive.
    /// defaultValue is used when the key or value is missing, and also replaces an empty result
    /// when checkRegValEmpty is set.
    /// </summary>
    public static string GetDirectoryFromRegistry(string defaultValue, string registryKey , bool checkRegValEmpty = false) {
      string registryRoot = ServiceManager.Shell.GetRegistryRoot() + @"Folders\";
      string result = defaultValue;
      RegistryKey keyDocuments = Registry.CurrentUser.OpenSubKey(registryRoot);
      if(keyDocuments != null) {
        // Invariant culture makes a non-string value convert the same way on every locale.
        result = Convert.ToString(keyDocuments.GetValue(registryKey, defaultValue), CultureInfo.InvariantCulture);
        keyDocuments.Close();
      }
      if (checkRegValEmpty) {
        if (string.IsNullOrEmpty(result)) {
          result = defaultValue;
        }
      }
      return result;
    }

    /// <summary>
    /// Counterpart of GetDirectoryFromRegistry: creates the Folders key if needed and stores the
    /// path as a string value.
    /// </summary>
    public static void SetDirectoryToRegistry(string directory, string registryKey) {
      string registryRoot = ServiceManager.Shell.GetRegistryRoot() + @"Folders\";
      RegistryKey keyDocuments = Registry.CurrentUser.CreateSubKey(registryRoot);
      if (keyDocuments != null) {
        keyDocuments.SetValue(registryKey, directory);
        keyDocuments.Close();
      }
    }

    /// <summary>
    /// Recursively copies every subkey and value of source into dest, keeping each value's kind.
    /// Values with the same names in dest are overwritten and other dest content is left alone;
    /// subkeys are copied before the values of the current level.
    /// </summary>
    public static void CloneBranch(RegistryKey source, RegistryKey dest) {
      foreach (string subKey in source.GetSubKeyNames()) {
        using (RegistryKey sourceChildKey = source.OpenSubKey(subKey)) {
          CloneBranch(sourceChildKey, dest.CreateSubKey(subKey));
        }
      }
      foreach (string valueName in source.GetValueNames()) {
        dest.SetValue(valueName, source.GetValue(valueName), source.GetValueKind(valueName));
      }
    }
    
    public static string DefaultFileDirectory {
      get {
        string res;
        // The stored folder is used only if it exists on disk; otherwise the personal folder is
        // returned, created first if missing.
        res = GetApplicationDocumentsDirectory(true);
        try {
          if (string.IsNullOrEmpty(res) || !System.IO.Directory.Exists(res)) {
            res = null;
          }
        } catch (System.IO.IOException e) {
          Tracer.WriteException(e);
          res = null;
        }
        if (string.IsNullOrEmpty(res)) {
          res = FileUtils.PersonalFolder;
          try {
            if (!System.IO.Directory.Exists(res)) {
              // A creation failure is traced and the path is still returned.
              System.IO.Directory.CreateDirectory(res);
            }
          } catch (System.IO.IOException e) {
            Tracer.WriteException(e);
          }
        }
        return res;
      }
      // Writes the Documents value that the getter reads; if the key cannot be opened, the failure
      // is traced and nothing is stored.
      set {
        RegistryKey regKey = null;
        try {
          regKey = Registry.CurrentUser.CreateSubKey(ServiceManager.Shell.GetRegistryRoot()+"Folders\\");
        } catch (Exception ex) {
          Tracer.WriteException(ex);
        }
        if (regKey != null)
          try {
            regKey.SetValue("Documents", value);
          } finally {
            regKey.Close();
          }
      }
    }
   

    #region Internal Methods

    /// <summary>
    /// When the key is absent or the monitor setup changed, only the default state is applied. The
    /// result is false only for a missing key, so a present key with a skipped layout still gives
    /// true. After an exception the form is set to open centred and true is returned.
    /// </summary>
    private static bool LoadRegistryWindowInfoStrictCheck(string keyToOpen, Form form, LayoutInfo layoutInfo, RegistryInfoHandler loadAdditionalInfo, FormWindowState defaultWindowState) {
      RegistryKey regKey = null;
      try {
        regKey = OpenRegKey(keyToOpen, true);
        if (regKey != null && LoadRegistryWindowInfoInternal(regKey, form, layoutInfo, defaultWindowState)) {
          if (loadAdditionalInfo != null)
            loadAdditionalInfo(regKey);
        }
        else {
          if (defaultWindowState != form.WindowState)
            form.WindowState = defaultWindowState;
          // This return runs the finally block first, so the key is still closed.
          return regKey != null;
        }
      }
      catch (Exception e) {
        form.StartPosition = FormStartPosition.CenterScreen;
        ServiceManager.TraceException(form, e);
      }
      finally {
        if (regKey != null)
          regKey.Close();
      }
      return true;
    }

    /// <summary>
    /// Returns false only when the monitor setup changed; otherwise it applies the stored layout
    /// and returns true.
    /// </summary>
    private static bool LoadRegistryWindowInfoInternal(RegistryKey regKey, Form form, LayoutInfo layoutInfo, FormWindowState forceValue) {
      if (IsMonitorConfigChanged(regKey)) {
        return false;
      }
      // The stored state, or forceValue when none is stored, e.g. after a minimized save deleted
      // it.
      FormWindowState windowState = (FormWindowState)Convert.ToInt32(regKey.GetValue(State, (int)forceValue));
        
      FormStartPosition startPos = form.StartPosition;

      // Holds only the bounds that layoutInfo asks for; the loop below applies just these, so
      // bounds that were not requested keep their form values.
      Dictionary<string, int?> coordinates = new Dictionary<string, int?>(4);

      if ((layoutInfo & LayoutInfo.Width) != 0)
        coordinates.Add(Width, Convert.ToInt32(regKey.GetValue(Width, form.Width)));
      if ((layoutInfo & LayoutInfo.Height) != 0)
        coordinates.Add(Height, Convert.ToInt32(regKey.GetValue(Height, form.Height)));
      // Width and height fall back to the current size so the position clamps below work even when
      // size is not restored.
      int? width;
      if (!coordinates.TryGetValue(Width, out width) || !width.HasValue)
        width = form.Width;
      int? height;
      if (!coordinates.TryGetValue(Height, out height) || !height.HasValue)
        height = form.Height;

      if ((layoutInfo & LayoutInfo.Location) != 0) {
        // Bounding box of all working areas; min and max start at 0, so the box always includes
        // the origin.
        int minX = 0, minY = 0, maxX = 0, maxY = 0;
        foreach (Screen scr in Screen.AllScreens) {
          maxX = Math.Max(scr.WorkingArea.Right, maxX);
          maxY = Math.Max(scr.WorkingArea.Bottom, maxY);
          minX = Math.Min(scr.WorkingArea.Left, minX);
          minY = Math.Min(scr.WorkingArea.Top, minY);
        }

        // Example: working areas spanning 0..3840, width 800, stored Left 3500: 3500+800 >= 3840,
        // so Left becomes 3040, and a stored -200 becomes 0. A window wider than the box ends at
        // maxX - width.
        int tmp = Convert.ToInt32(regKey.GetValue(Left, form.Left));
        if (tmp <= minX)
          tmp = minX;
        if (tmp + width.Value >= maxX)
          tmp = maxX - width.Value;
        coordinates.Add(Left, tmp);

        tmp = Convert.ToInt32(regKey.GetValue(Top, form.Top));
        if (tmp <= minY)
          tmp = minY;
        if (tmp + height.Value >= maxY)
          tmp = maxY - height.Value;
        coordinates.Add(Top, tmp);

        // Manual start position only when both values were actually stored, not when they came
        // from the form's own defaults.
        if (regKey.GetValue(Left) != null && regKey.GetValue(Top) != null)
          startPos = FormStartPosition.Manual;
      }

      // Centres on the primary working area, e.g. 1920x1040 with an 800x600 window gives Left 560
      // and Top 220; the working area's offset is not added.
      if (startPos == FormStartPosition.CenterScreen && windowState != FormWindowState.Normal) {
        coordinates[Left] = (Screen.PrimaryScreen.WorkingArea.Width - width.Value) / 2;
        coordinates[Top] = (Screen.PrimaryScreen.WorkingArea.Height - height.Value) / 2;
        startPos = FormStartPosition.Manual;
      }
      // Restoring Normal before setting bounds makes them apply to the normal window rather than a
      // maximized one.
      if (windowState == FormWindowState.Normal)
        form.WindowState = windowState;

      foreach (var coordinate in coordinates) {

        if (coordinate.Value.HasValue)
        if (coordinate.Value.HasValue) {
          switch (coordinate.Key) {
            case Left: form.Left = coordinate.Value.Value; break;
            case Top: form.Top = coordinate.Value.Value; break;
            case Width: form.Width = coordinate.Value.Value; break;
            case Height: form.Height = coordinate.Value.Value; break;
          }
          if (windowState == FormWindowState.Normal)
            form.WindowState = windowState;
        }
      }

      form.StartPosition = startPos;
      // Maximized is applied last, so the bounds set above become the size the window returns to
      // when restored.
      if (windowState == FormWindowState.Maximized)
        form.WindowState = windowState;
      return true;
    }

    /// <summary>
    /// True when the saved monitor is not among the current screens or its width or height differs
    /// from the saved resolution; with no saved monitor id there is nothing to compare.
    /// </summary>
    private static bool IsMonitorConfigChanged(RegistryKey regKey) {
      string savedScreenId = MiscUtils.GetMonitorId(regKey.GetValue(ScreenName, string.Empty).ToString());
      if (string.IsNullOrEmpty(savedScreenId))
        return false;

      Screen currentScreen = null;
      foreach (Screen scr in Screen.AllScreens) {
        if (MiscUtils.GetMonitorId(scr.DeviceName) == savedScreenId) {
          currentScreen = scr;
          break;
        }
      }
      if (currentScreen == null)
        return true;

      // A missing size reads as 0 and skips that comparison.
      int screenWidth = Convert.ToInt32(regKey.GetValue(ScreenWidth, 0));
      int screenHeight = Convert.ToInt32(regKey.GetValue(ScreenHeight, 0));
      if (screenWidth > 0 && currentScreen.Bounds.Width != screenWidth)
        return true;
      if (screenHeight > 0 && currentScreen.Bounds.Height != screenHeight)
        return true;

      return false;
    }

    private static void SaveRegistryWindowInfoInternal(RegistryKey regKey, Form frm, LayoutInfo layoutInfo, float scaleX, float scaleY) {
      // Nothing is written when no key was opened.
      if (regKey == null)
        return;

      int left, top, width, height;
      // A maximized or minimized form reports those bounds, so the normal-state rectangle comes
      // from GetWindowPlacement instead.
      if (frm.WindowState != FormWindowState.Normal) {
        NativeMethods.WINDOWPLACEMENT windowPlacement;
        // GetWindowPlacement needs length set to the structure size; the other fields are zeroed
        // because a local struct must be fully assigned before it is passed by ref.
        windowPlacement.length = Marshal.SizeOf(typeof(NativeMethods.WINDOWPLACEMENT));
        windowPlacement.flags = 0;
        windowPlacement.showCmd = 0;
        windowPlacement.ptMinPosition_x = 0;
        windowPlacement.ptMinPosition_y = 0;
        windowPlacement.ptMaxPosition_x = 0;
        windowPlacement.ptMaxPosition_y = 0;
        windowPlacement.rcNormalPosition_left = 0;
        windowPlacement.rcNormalPosition_top = 0;
        windowPlacement.rcNormalPosition_right = 0;
        windowPlacement.rcNormalPosition_bottom = 0;

        UnsafeNativeMethods.GetWindowPlacement(frm.Handle, ref windowPlacement);
        left = windowPlacement.rcNormalPosition_left;
        top = windowPlacement.rcNormalPosition_top;
        width = windowPlacement.rcNormalPosition_right - windowPlacement.rcNormalPosition_left;
        height = windowPlacement.rcNormalPosition_bottom - windowPlacement.rcNormalPosition_top;
      }
      else {
        left = frm.Left;
        top = frm.Top;
        width = frm.Width;
        height = frm.Height;
      }
      
      // Minimized is never stored; an old State is deleted so the next load uses its default state
      // instead of reopening minimized.
      if (frm.WindowState != FormWindowState.Minimized)
        regKey.SetValue(State, ((int)frm.WindowState));
      else
      if (regKey.GetValue(State) != null)
        regKey.DeleteValue(State);

      // Saving requires all bits of the Location flag, while loading accepts any of them.
      if ((layoutInfo & LayoutInfo.Location) == LayoutInfo.Location) {
        regKey.SetValue(Left, left);
        regKey.SetValue(Top, top);
      }

      // The monitor id and its resolution are stored together with the size so that
      // IsMonitorConfigChanged can spot a different screen on load.
      if (layoutInfo.HasFlag(LayoutInfo.Width) || layoutInfo.HasFlag(LayoutInfo.Height)) {
        Screen scr = Screen.FromControl(frm);
        regKey.SetValue(ScreenName, MiscUtils.GetMonitorId(scr.DeviceName));
        if ((layoutInfo & LayoutInfo.Width) == LayoutInfo.Width) {
          regKey.SetValue(Width, (int)Math.Round(width / scaleX));
          regKey.SetValue(ScreenWidth, scr.Bounds.Width);
        }
        if ((layoutInfo & LayoutInfo.Height) == LayoutInfo.Height) {
          regKey.SetValue(Height, (int)Math.Round(height / scaleY));
          regKey.SetValue(ScreenHeight, scr.Bounds.Height);
        }
      }
    }

    /// <summary>
    /// Returns null when IGlobalsService is not registered, so callers then skip the registry.
    /// Read-only access gives null for a missing key; write access creates it.
    /// </summary>
    private static RegistryKey OpenRegKey(string subKey, bool readOnly) {
      if (!ServiceManager.IsServiceRegistered<IGlobalsService>()) {
        return null;
      }
      return readOnly ? Registry.CurrentUser.OpenSubKey(subKey) : Registry.CurrentUser.CreateSubKey(subKey);
    }

    #endregion Internal Methods

    #region RenameRegKey

    /// <summary> Rename a sub key of a givent registry key. </summary>
    /// <param name="parent"> Name of the parent of the sub key we want to rename. </param>
    /// <param name="source"> Current name of the sub key we want to rename. </param>
    /// <param name="destination"> New name for the sub key. </param>
    /// <returns> If operation sucsess, returns a copy of the registry key with the new name. Else, null. </returns>
    public static RegistryKey RenameSubKey(string parent, string source, string destination) {
      RegistryKey result = null;
      try {
        // The old tree is deleted only after a copy was returned. If the delete throws, the copy
        // is still returned and both keys remain. The returned key is open and the caller must
        // close it.
        result = CopyKey(parent, source, destination);
        if(result != null)
          Registry.CurrentUser.DeleteSubKeyTree(parent + "\\" + source);
      } catch(Exception ex) {
        Tracer.WriteException(ex);
      }
      return result;
    }

    /// <summary> Make a copy of a registry key. </summary>
    /// <param name="parent"> Parent of the sub key we want to copy. </param>
    /// <param name="source"> Name of the sub key we want to copy. </param>
    /// <param name="destination"> Name of the destination copied key. </param>
    /// <returns> If operation sucsess, returns a value of copied registry key. Else, null. </returns>
    public static RegistryKey CopyKey(string parent, string source, string destination) {
      RegistryKey reg = null;
      try {
        // Opened read-only; a missing source makes the copy throw, which is traced and gives null.
        reg = Registry.CurrentUser.OpenSubKey(parent + "\\" + source);
        return CopyRegKey(parent, destination, reg);
      } catch(Exception ex) {
        Tracer.WriteException(ex);
        return null;
      } finally {
        if(reg != null) reg.Close();
      }
    }

    /// <summary> This is an internal realization of key copying. </summary>
    /// <param name="parent"> Parent of the destination copied key. </param>
    /// <param name="destinationKeyName"> Name of the destination copied key. </param>
    /// <param name="sourceKey"> Key we want to copy. </param>
    /// <returns> If the operation sucsess, returns a value of copied registry key. Else, null. </returns>
    private static RegistryKey CopyRegKey(string parent, string destinationKeyName, RegistryKey sourceKey) {
      // Each recursion level extends the path, so child keys land under the new destination in the
      // same layout. Only the top-level destination key is returned, open for writing.
      destinationKeyName = parent + "\\" + destinationKeyName;
      RegistryKey dest = Registry.CurrentUser.CreateSubKey(destinationKeyName);

      foreach(string valueName in sourceKey.GetValueNames()) {
        object objValue = sourceKey.GetValue(valueName);
        RegistryValueKind valKind = sourceKey.GetValueKind(valueName);
        dest.SetValue(valueName, objValue, valKind);
      }

      foreach(string subKey in sourceKey.GetSubKeyNames()) {
        using(RegistryKey sourceChildKey = sourceKey.OpenSubKey(subKey))
          CopyRegKey(destinationKeyName, subKey, sourceChildKey);
      }
      return dest;
    }
    #endregion
  }
}
