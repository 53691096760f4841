using System;

namespace Devart.SytaTor.Repository
{
  public class BindServerModelsException : Exception
  {
    public BindServerModelsException()
      : base("The model to bind the reference to is not found.")
    {
    }
  }
}
