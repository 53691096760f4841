using System;

namespace Devart.SytaTor.DataGeneration.Generators
{
  [AttributeUsage(AttributeTargets.Class)]
  public sealed class DgOptionsTypeAttribute : Attribute
  {
    public DgOptionsTypeAttribute(Type optionsType)
    {
      OptionsType = optionsType;
    }

    public Type OptionsType { get; private set; }
  }
}
