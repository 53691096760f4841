using System;

namespace Devart.SytaTor.DataGeneration.Generators
{
  [AttributeUsage(AttributeTargets.Constructor)]
  public sealed class ConstructorGeneratorAttribute : Attribute
  {
  }
}
