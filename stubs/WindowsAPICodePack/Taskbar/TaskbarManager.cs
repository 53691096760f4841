// Stand-in for Microsoft.WindowsAPICodePack.Taskbar (not served): the Windows taskbar's progress, which this platform does not support.
using System;

namespace Microsoft.WindowsAPICodePack.Taskbar
{
  public enum TaskbarProgressBarState
  {
    NoProgress,
    Indeterminate,
    Normal,
    Error,
    Paused
  }

  public class TaskbarManager
  {
    private static readonly TaskbarManager instance = new TaskbarManager();

    public static bool IsPlatformSupported
    {
      get { return false; }
    }

    public static TaskbarManager Instance
    {
      get { return instance; }
    }

    public void SetProgressValue(int currentValue, int maximumValue, IntPtr windowHandle)
    {
    }

    public void SetProgressState(TaskbarProgressBarState state, IntPtr windowHandle)
    {
    }
  }
}
