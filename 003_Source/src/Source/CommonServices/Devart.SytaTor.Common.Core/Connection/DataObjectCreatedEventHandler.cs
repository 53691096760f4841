using System;
using Devart.Shell;

namespace Devart.SytaTor
{
  public delegate void DataObjectCreatedEventHandler(IHierarchy hierarchy, DataObjectCreatedArgs e);

  public class DataObjectCreatedArgs : EventArgs
  {
    public DataObjectCreatedArgs(INode node, IDataObject dataObject)
    {
      Node = node;
      DataObject = dataObject;
    }

    public INode Node { get; }

    public IDataObject DataObject { get; }
  }
}
