using System;

namespace Devart.SytaTor.DataGeneration.Generators
{
  [AttributeUsage(AttributeTargets.Field)]
  public sealed class DgCategoryDescriptionAttribute : Attribute
  {
    public Type ResourceSource { get; set; }

    public string ResourceName { get; set; }
  }
}
