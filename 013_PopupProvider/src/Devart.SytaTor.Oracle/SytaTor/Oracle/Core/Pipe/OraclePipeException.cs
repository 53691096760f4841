using System;

namespace Devart.SytaTor.Oracle
{
  /// <summary>
  /// Exception thrown on Oracle pipe errors.
  /// </summary>
  internal class OraclePipeException : Exception
  {
    public OraclePipeException()
    {
    }

    public OraclePipeException(string message)
      : base(message)
    {
    }

    public OraclePipeException(string message, Exception innerException)
      : base(message, innerException)
    {
    }
  }
}
