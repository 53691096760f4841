using System;

namespace Devart.SytaTor.DataGeneration
{
  [AttributeUsage(AttributeTargets.Field | AttributeTargets.Property)]
  public sealed class NameAttribute : Attribute
  {
    public NameAttribute(Type resource, string name)
    {
      Resource = resource;
      Name = name;
    }

    public Type Resource { get; private set; }

    public string Name { get; private set; }
  }
}
