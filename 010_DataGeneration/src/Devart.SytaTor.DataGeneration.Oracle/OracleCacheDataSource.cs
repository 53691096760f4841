using System;
using Devart.Data.Oracle;
using Devart.SytaTor.DataGeneration.GeneralGenerator;

namespace Devart.SytaTor.DataGeneration.Oracle
{
  public class OracleCacheDataSource : CacheDataSource
  {
    protected override bool IsProviderSpecificType(Type type)
    {
      return typeof(OracleNumber) == type || typeof(OracleDate) == type || typeof(OracleTimeStamp) == type || typeof(OracleIntervalDS) == type || typeof(OracleIntervalYM) == type;
    }
  }
}
