using System;
using Devart.SytaTor.DataGeneration.Interfaces;
using Devart.SytaTor.DataGeneration.Options;

namespace Devart.SytaTor.DataGeneration.Generators.Defaults
{
  [DgOptionsType(typeof(UniqueidentifierGeneratorOptions))]
  public class UniqueidentifierGenerator : DataGenerator<string>
  {
    public UniqueidentifierGenerator(IGeneratorOptions options)
      : base(options)
    {
    }

    protected override string GenerateNextRandom(IDgContext context)
    {
      var bytes = new byte[16];
      Array.Copy(BitConverter.GetBytes(Random.Next(long.MinValue, long.MaxValue)), 0, bytes, 0, 8);
      Array.Copy(BitConverter.GetBytes(Random.Next(long.MinValue, long.MaxValue)), 0, bytes, 8, 8);
      bytes[7] = (byte)((bytes[7] & 0x0F) | 0x40);
      bytes[8] = (byte)((bytes[8] & 0x3F) | 0x80);
      return new Guid(bytes).ToString("D").ToUpperInvariant();
    }
  }
}
