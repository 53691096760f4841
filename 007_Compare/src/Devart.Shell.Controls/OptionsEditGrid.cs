using System;

namespace Devart.Shell.Controls
{
  public static class OptionsEditGrid
  {
    public class SelectedItemChangedEventArgs : EventArgs
    {
      public SelectedItemChangedEventArgs(bool isOption, string id)
      {
        IsOption = isOption;
        ID = id;
      }

      public bool IsOption { get; private set; }

      public string ID { get; private set; }
    }
  }
}
