using System;

namespace Devart.SytaTor.DataGeneration.Generators
{
  [AttributeUsage(AttributeTargets.Class)]
  public sealed class DgInfoAttribute : Attribute
  {
    public string Name { get; set; }

    public string Description { get; set; }

    public Type ResourceSource { get; set; }

    public bool IsBaseGenerator { get; set; }
  }
}
