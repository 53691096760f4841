using Devart.SytaTor.DataGeneration.Generators;
using Devart.SytaTor.DataGeneration.Interfaces;

namespace Devart.SytaTor.DataGeneration.MySql.Generators.Base
{
  public class MySqlPostTrackingNumberGenerator : PostTrackingNumberGenerator
  {
    public MySqlPostTrackingNumberGenerator(IGeneratorOptions options) : base(options)
    {
    }
  }
}
