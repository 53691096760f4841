using Devart.SytaTor.DataGeneration.Generators;
using Devart.SytaTor.DataGeneration.Interfaces;

namespace Devart.SytaTor.DataGeneration.MySql.Generators
{
  public class MySqlBirthDateGenerator : BirthDateGenerator
  {
    public MySqlBirthDateGenerator(IGeneratorOptions options)
      : base(options)
    {
    }
  }
}
