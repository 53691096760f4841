using System;

namespace Devart.SytaTor.Compare
{
  public class InvalidProviderException : Exception
  {
    public InvalidProviderException(Guid provider)
      : base(string.Format("The database provider {0:B} is not installed.", provider))
    {
    }
  }
}
