using Devart.SytaTor.DataGeneration.Generators;
using Devart.SytaTor.DataGeneration.Interfaces;

namespace Devart.SytaTor.DataGeneration.MySql.Generators
{
  public class MySqlAbaRtnGenerator : AbaRtnGenerator
  {
    public MySqlAbaRtnGenerator(IGeneratorOptions options)
      : base(options)
    {
    }
  }
}
