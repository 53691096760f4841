using System.Collections.Generic;
using Devart.SytaTor.DataGeneration.Generators;

namespace Devart.SytaTor.DataGeneration.Interfaces
{
  public interface IDgRegistrator
  {
    GeneratorInfo GetGeneratorInfo(DgColumn column, string generatorName = null);

    IEnumerable<GeneratorInfo> GetGeneratorInfos(DgColumn column);

    bool HasRegisteredGenerators(DgColumnType columnType);

    IGeneratorOptions CreateOptions(GeneratorInfo generatorInfo, DgColumn column, DgSettings settings);

    object CreateGenerator(GeneratorInfo generatorInfo, IGeneratorOptions options);
  }
}
