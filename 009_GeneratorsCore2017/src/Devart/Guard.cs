using System;

namespace Devart
{
  public static class Guard
  {
    public static void ArgumentNotNull(object argument, string argumentName)
    {
      if (argument == null)
        throw new ArgumentNullException(argumentName);
    }
  }
}
