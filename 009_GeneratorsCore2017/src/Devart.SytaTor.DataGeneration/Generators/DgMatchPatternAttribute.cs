using System;

namespace Devart.SytaTor.DataGeneration.Generators
{
  [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
  public sealed class DgMatchPatternAttribute : Attribute
  {
    public string Table { get; set; }

    public string Column { get; set; }

    public int Priority { get; set; }

    public int MinIntPart { get; set; }
  }
}
