using System.Globalization;
using Devart.SytaTor.DataGeneration.Interfaces;
using Devart.SytaTor.DataGeneration.Options;

namespace Devart.SytaTor.DataGeneration.Generators
{
  [DgOptionsType(typeof(IP4AddressGeneratorOptions))]
  public class IP4AddressGenerator : DataGenerator<string>
  {
    public IP4AddressGenerator(IGeneratorOptions options)
      : base(options)
    {
    }

    protected override string GenerateNextRandom(IDgContext context)
    {
      int first = Random.Next(1, 223);
      if (first == 127)
        first = 128;
      return string.Format(CultureInfo.InvariantCulture, "{0}.{1}.{2}.{3}", first, Random.Next(0, 255), Random.Next(0, 255), Random.Next(1, 254));
    }
  }
}
