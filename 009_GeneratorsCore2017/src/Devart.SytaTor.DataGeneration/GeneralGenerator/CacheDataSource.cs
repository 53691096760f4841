using System;

namespace Devart.SytaTor.DataGeneration.GeneralGenerator
{
  public abstract class CacheDataSource
  {
    protected abstract bool IsProviderSpecificType(Type type);
  }
}
