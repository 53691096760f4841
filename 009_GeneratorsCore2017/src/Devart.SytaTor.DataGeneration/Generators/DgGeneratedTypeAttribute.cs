using System;

namespace Devart.SytaTor.DataGeneration.Generators
{
  [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
  public sealed class DgGeneratedTypeAttribute : Attribute
  {
    public DgGeneratedTypeAttribute(string typeName)
    {
      TypeName = typeName;
    }

    public string TypeName { get; private set; }
  }
}
