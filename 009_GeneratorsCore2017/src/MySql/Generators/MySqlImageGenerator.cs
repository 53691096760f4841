using Devart.SytaTor.DataGeneration.Generators;
using Devart.SytaTor.DataGeneration.Interfaces;

namespace Devart.SytaTor.DataGeneration.MySql.Generators
{
  public class MySqlImageGenerator : ImageGenerator
  {
    public MySqlImageGenerator(IGeneratorOptions options)
    : base(options)
    {
    }
  }
}
