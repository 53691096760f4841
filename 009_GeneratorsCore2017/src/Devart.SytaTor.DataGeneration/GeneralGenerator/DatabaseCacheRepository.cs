using System.Collections.Generic;
using Devart.SytaTor.DataGeneration.Interfaces;

namespace Devart.SytaTor.DataGeneration.GeneralGenerator
{
  public abstract class DatabaseCacheRepository : IDatabaseCacheRepository
  {
    protected DgSettings dgSettings;

    protected DatabaseCacheRepository(DgSettings dgSettings, List<DgTable> dgTables)
    {
      this.dgSettings = dgSettings;
    }
  }
}
