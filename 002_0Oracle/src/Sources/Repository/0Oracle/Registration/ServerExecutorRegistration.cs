/*
 * Thin Oracle executor over ServerExecutor; the constructor that takes an error handler always
 * passes false as the base's third argument.
 */
using Devart.SytaTor.Repository.Describe;

namespace Devart.SytaTor.Repository.Oracle
{
  internal class OracleServerExecutor : ServerExecutor
  {
    public OracleServerExecutor(IDataConnectionSupport connection)
      : base(connection)
    {
    }


    public OracleServerExecutor(IDataConnectionSupport connection, IErrorHandler handler)
      : base(connection, handler, false)
    {
    }
  }
}
