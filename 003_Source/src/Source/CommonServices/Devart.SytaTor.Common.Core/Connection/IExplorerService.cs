using System;

namespace Devart.SytaTor
{
  public interface IExplorerService
  {
    IDataConnection CurrentConnection { get; }

    Devart.Shell.Common.Hierarchy.IHierarchyWindow HierarchyWindow { get; }

    event EventHandler<ConnectionEventArgs> CurrentConnectionChanged;

    event DataObjectCreatedEventHandler DataObjectCreated;
  }
}
