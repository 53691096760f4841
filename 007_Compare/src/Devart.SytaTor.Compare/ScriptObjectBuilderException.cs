using System;
using Devart.Shell;

namespace Devart.SytaTor.Compare
{
  public class ScriptObjectBuilderException : Exception
  {
    public ScriptObjectBuilderException(string message, object model, Error error)
      : base(message)
    {
      Model = model;
      Error = error;
    }

    public object Model { get; private set; }

    public Error Error { get; private set; }
  }
}
