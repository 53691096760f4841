using System;

namespace Devart.SytaTor
{
  public class PropertyChangedEventArgs<T> : EventArgs
  {
    public PropertyChangedEventArgs(T propertyId)
    {
      PropertyId = propertyId;
    }

    public T PropertyId { get; private set; }
  }

  public class NodeEventArgs : EventArgs
  {
    public NodeEventArgs(object node)
    {
      Node = node;
    }

    public object Node { get; private set; }
  }
}
