using System;

namespace Devart.SytaTor.DataGeneration.Exceptions
{
  [Serializable]
  public class InvalidRegularExpressionException : ArgumentException
  {
    public InvalidRegularExpressionException(string expression, int position)
      : base(string.Format("The regular expression '{0}' is not valid at position {1}.", expression, position))
    {
      Expression = expression;
      Position = position;
    }

    public string Expression { get; private set; }

    public int Position { get; private set; }
  }
}
