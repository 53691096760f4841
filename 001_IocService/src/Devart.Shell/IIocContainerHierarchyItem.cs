using System;
using System.Collections.Generic;

namespace Devart.Shell
{
  public interface IIocContainerHierarchyItem
  {
    IIocContainer this[Guid id] { get; }

    IIocContainer Parent { get; }

    ICollection<IIocContainer> GetChilden();
  }
}
