using System.Collections.Generic;
using Devart.SytaTor.DbObjects;

namespace Devart.SytaTor.Compare
{
  public abstract class DataScriptSynchronizationStrategy : DataSynchronizationStrategy
  {
    public IDictionary<IDbObject, IList<DependencyInfo>> TargetDependencies { get; set; }
  }
}
