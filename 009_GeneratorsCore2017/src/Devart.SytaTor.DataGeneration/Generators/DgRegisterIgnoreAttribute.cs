using System;

namespace Devart.SytaTor.DataGeneration.Generators
{
  [AttributeUsage(AttributeTargets.Class)]
  public sealed class DgRegisterIgnoreAttribute : Attribute
  {
  }
}
