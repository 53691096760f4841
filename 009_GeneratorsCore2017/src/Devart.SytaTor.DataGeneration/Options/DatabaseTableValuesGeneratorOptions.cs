using System;

namespace Devart.SytaTor.DataGeneration.Options
{
  [Serializable]
  public abstract class DatabaseTableValuesGeneratorOptions : GeneratorOptions
  {
    protected DatabaseTableValuesGeneratorOptions()
    {
    }

    protected DatabaseTableValuesGeneratorOptions(DgColumn column, DgSettings settings)
      : base(column, settings)
    {
    }
  }
}
