using Devart.SytaTor.DataGeneration.Generators;
using Devart.SytaTor.DataGeneration.Interfaces;

namespace Devart.SytaTor.DataGeneration.MySql.Generators.Base
{
  public class MySqlPasswordGenerator : PasswordGenerator
  {
    public MySqlPasswordGenerator(IGeneratorOptions options) : base(options)
    {
    }
  }
}
