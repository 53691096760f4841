using System;

namespace Devart.Shell.Controls
{
  public class ActiveItemPressedEventArgs : EventArgs
  {
    public ActiveItemPressedEventArgs(object activeItem)
    {
      ActiveItem = activeItem;
    }

    public object ActiveItem { get; private set; }
  }
}
