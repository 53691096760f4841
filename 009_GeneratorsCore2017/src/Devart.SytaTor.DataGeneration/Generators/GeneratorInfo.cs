using System;

namespace Devart.SytaTor.DataGeneration.Generators
{
  public class GeneratorInfo
  {
    public GeneratorInfo(Type generatorType, Type optionsType, int priority)
    {
      GeneratorType = generatorType;
      OptionsType = optionsType;
      Priority = priority;
    }

    public Type GeneratorType { get; private set; }

    public Type OptionsType { get; private set; }

    public int Priority { get; private set; }

    public GeneratorCategory Category { get; set; }

    public string Name
    {
      get { return GeneratorType.Name; }
    }
  }
}
