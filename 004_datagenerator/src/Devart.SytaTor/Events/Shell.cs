using System;

namespace Devart.SytaTor.Events
{
  public static class Shell
  {
    public static event EventHandler FirstIdle;

    public static void AfterFirstIdle(object sender)
    {
      FirstIdle?.Invoke(sender, EventArgs.Empty);
    }
  }
}
