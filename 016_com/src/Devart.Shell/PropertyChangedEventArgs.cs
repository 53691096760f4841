using System;

namespace Devart.Shell
{
  public class PropertyChangedEventArgs<T> : EventArgs
  {
    public PropertyChangedEventArgs(T propertyId)
    {
      this.PropertyId = propertyId;
    }

    public T PropertyId { get; private set; }
  }
}
