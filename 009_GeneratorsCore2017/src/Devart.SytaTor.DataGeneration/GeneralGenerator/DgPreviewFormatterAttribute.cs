using System;

namespace Devart.SytaTor.DataGeneration.GeneralGenerator
{
  [AttributeUsage(AttributeTargets.Class)]
  public sealed class DgPreviewFormatterAttribute : Attribute
  {
    public DgPreviewFormatterAttribute(Type formatterType)
    {
      FormatterType = formatterType;
    }

    public Type FormatterType { get; private set; }
  }
}
