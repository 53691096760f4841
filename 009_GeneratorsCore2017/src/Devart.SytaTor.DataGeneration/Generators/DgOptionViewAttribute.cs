using System;

namespace Devart.SytaTor.DataGeneration.Generators
{
  [AttributeUsage(AttributeTargets.Class)]
  public sealed class DgOptionViewAttribute : Attribute
  {
    public DgOptionViewAttribute(Type viewType)
    {
      ViewType = viewType;
    }

    public Type ViewType { get; private set; }

    public Type ViewModelType { get; set; }
  }
}
